/*
 * Declares, with no executable code, the COM contracts through which Access raises events into
 * .NET handlers. Sinks are dispatch-only, so Access reaches each method through IDispatch by its
 * DispId; those numbers, not member order or names, pick the method a call lands on. Subscribers
 * use the matching _Event interface instead, whose members the runtime forwards to the provider
 * type named in its ComEventInterface attribute, passing a delegate shaped like the same-named
 * sink method. Every Cancel and Response that is ref in a sink is out in its delegate, so those
 * handlers must assign them before returning.
 */
using System.Runtime.InteropServices;

namespace Access
{
    // The event types of Access's event sources: for each its sink interface (_XxxEvents, the
    // methods the source calls, with Access's IID and DISPIDs), its _XxxEvents_Event interface (in
    // the form its provider implements: events or add_/remove_ methods; its ComEventInterface
    // names the provider) and one delegate per event, with the ref/out parameters its sink helper
    // passes on. Reference is the argument of the References events.
    public interface Reference { }

    /// <summary>
    /// Sink whose two events, Format and Print, each carry a Cancel flag and a running count.
    /// ComImport with this Guid makes the runtime use it as the interface's IID, and a COM
    /// connection point accepts a sink by the IID of its source interface, so the Guid must stay
    /// equal to the one Access exposes or no subscription to this source can connect.
    /// </summary>
    [ComImport, Guid("7AD9E905-BAF8-11CE-A68A-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _PageHdrFtrInReportEvents
    {
        /// <summary>
        /// FormatCount is ref in both sink and delegate, so a handler can read the count Access
        /// passes in and may overwrite it; Cancel, by contrast, becomes out in the delegate and
        /// cannot be read there.
        /// </summary>
        [DispId(2079)] void Format(ref short Cancel, ref short FormatCount);
        /// <summary>
        /// Print has the same shape as Format but its own DISPID, 2080, and its own PrintCount; the
        /// two counts are separate parameters of separate calls, so a Print handler never receives
        /// FormatCount.
        /// </summary>
        [DispId(2080)] void Print(ref short Cancel, ref short PrintCount);
    }
    /// <summary>
    /// The add_/remove_ form: C# treats these as ordinary methods, not events, so code subscribes
    /// by calling add_Format(handler) and detaches by calling remove_Format(handler); += and -= do
    /// not compile against this interface. ComVisible(false) keeps the interface out of what this
    /// assembly exposes to COM, leaving it for managed callers only.
    /// </summary>
    [ComEventInterface(typeof(_PageHdrFtrInReportEvents), typeof(_PageHdrFtrInReportEvents_EventProvider)), ComVisible(false)]
    public interface _PageHdrFtrInReportEvents_Event
    {
        void add_Format(_PageHdrFtrInReportEvents_FormatEventHandler Handler);
        void remove_Format(_PageHdrFtrInReportEvents_FormatEventHandler Handler);
        void add_Print(_PageHdrFtrInReportEvents_PrintEventHandler Handler);
        void remove_Print(_PageHdrFtrInReportEvents_PrintEventHandler Handler);
    }
    /// <summary>
    /// Cancel is out here though ref in the sink, so C#'s definite-assignment rule makes a handler
    /// write it on every path, and the handler cannot read the value Access passed in.
    /// </summary>
    public delegate void _PageHdrFtrInReportEvents_FormatEventHandler(out short Cancel, ref short FormatCount);
    /// <summary>
    /// Same rule for Print: a handler that sets Cancel only inside an if, with no else, fails to
    /// compile, while PrintCount can be left untouched because it is ref.
    /// </summary>
    public delegate void _PageHdrFtrInReportEvents_PrintEventHandler(out short Cancel, ref short PrintCount);

    /// <summary>
    /// Pointer-only sink: Click, DblClick and the three mouse events, with no focus, key or update
    /// members, so keyboard and focus handlers cannot be attached to this source through this
    /// contract.
    /// </summary>
    [ComImport, Guid("BC9E4353-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _SectionEvents
    {
        /// <summary>
        /// Each negative DISPID from -600 to -607 names the same event (Click, DblClick, KeyDown,
        /// KeyPress, KeyUp, MouseDown, MouseMove, MouseUp, in that order) in every sink here that
        /// declares it, so copying these lines between sinks keeps the routing right.
        /// </summary>
        [DispId(-600)] void Click();
        /// <summary>
        /// DblClick is the only member of this sink with a Cancel flag; Click takes no arguments at
        /// all, so a Click handler gets no data from the call.
        /// </summary>
        [DispId(-601)] void DblClick(ref short Cancel);
        /// <summary>
        /// Button and Shift are shorts and X and Y are single-precision floats, all passed by
        /// reference and all still ref in the delegates, so a handler reads the pointer state and
        /// may also overwrite it.
        /// </summary>
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// Five add_/remove_ pairs mirror the five sink methods; each pair takes only its own delegate
    /// type, so a handler registered through add_MouseDown is not registered for MouseUp even
    /// though the two delegates have identical signatures.
    /// </summary>
    [ComEventInterface(typeof(_SectionEvents), typeof(_SectionEvents_EventProvider)), ComVisible(false)]
    public interface _SectionEvents_Event
    {
        void add_Click(_SectionEvents_ClickEventHandler Handler);
        void remove_Click(_SectionEvents_ClickEventHandler Handler);
        void add_DblClick(_SectionEvents_DblClickEventHandler Handler);
        void remove_DblClick(_SectionEvents_DblClickEventHandler Handler);
        void add_MouseDown(_SectionEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_SectionEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_SectionEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_SectionEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_SectionEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_SectionEvents_MouseUpEventHandler Handler);
    }
    /// <summary>
    /// Of these five delegates only DblClick has an out parameter; Click passes nothing, and the
    /// mouse delegates keep the sink's four ref parameters unchanged.
    /// </summary>
    public delegate void _SectionEvents_ClickEventHandler();
    public delegate void _SectionEvents_DblClickEventHandler(out short Cancel);
    public delegate void _SectionEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _SectionEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _SectionEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// Sink with two methods, ItemAdded and ItemRemoved, whose DISPIDs are 0 and 1 rather than the
    /// large numbers the other sinks use; each receives a single Reference argument by value rather
    /// than by reference.
    /// </summary>
    [ComImport, Guid("F163F201-ADA2-11CF-89A9-00A0C9054129"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _References_Events
    {
        /// <summary>
        /// Reference declares no members, so a handler can hold or compare the object it receives
        /// but can call nothing on it through this type alone; ItemRemoved, at DISPID 1, receives
        /// the same kind of argument.
        /// </summary>
        [DispId(0)] void ItemAdded(Reference argReference);
        [DispId(1)] void ItemRemoved(Reference argReference);
    }
    /// <summary>
    /// Two add_/remove_ pairs; attaching with add_ItemAdded says nothing about ItemRemoved, so a
    /// caller that wants both notifications must call both add_ methods and later both remove_
    /// methods.
    /// </summary>
    [ComEventInterface(typeof(_References_Events), typeof(_References_Events_EventProvider)), ComVisible(false)]
    public interface _References_Events_Event
    {
        void add_ItemAdded(_References_Events_ItemAddedEventHandler Handler);
        void remove_ItemAdded(_References_Events_ItemAddedEventHandler Handler);
        void add_ItemRemoved(_References_Events_ItemRemovedEventHandler Handler);
        void remove_ItemRemoved(_References_Events_ItemRemovedEventHandler Handler);
    }
    /// <summary>
    /// Both delegates keep Reference as a plain by-value parameter, so reassigning it inside a
    /// handler changes only the handler's own copy of the reference and nothing returns to the
    /// caller.
    /// </summary>
    public delegate void _References_Events_ItemAddedEventHandler(Reference argReference);
    public delegate void _References_Events_ItemRemovedEventHandler(Reference argReference);

    /// <summary>
    /// Sink with focus, mouse and key events only: no Click, BeforeUpdate, AfterUpdate, Enter, Exit
    /// or DblClick, so none of its parameters is a Cancel or Response and nothing becomes out. The
    /// check box and toggle button InOption sinks declare the same eight methods with the same
    /// DISPIDs.
    /// </summary>
    [ComImport, Guid("BC9E435B-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _OptionButtonInOptionEvents
    {
        /// <summary>
        /// GotFocus and LostFocus use DISPIDs 2073 and 2074 in every sink here that declares them,
        /// and take no arguments, so their handlers neither receive nor return data.
        /// </summary>
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        /// <summary>
        /// KeyDown and KeyUp pass KeyCode and Shift by reference and KeyPress passes KeyAscii
        /// alone; all three stay ref in the delegates, so a handler may read the key value and also
        /// rewrite it.
        /// </summary>
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Eight add_/remove_ pairs, one per sink method in the same order, each typed with the
    /// matching delegate below; as with every method-form contract here, subscribing means calling
    /// add_GotFocus(handler) and the like.
    /// </summary>
    [ComEventInterface(typeof(_OptionButtonInOptionEvents), typeof(_OptionButtonInOptionEvents_EventProvider)), ComVisible(false)]
    public interface _OptionButtonInOptionEvents_Event
    {
        void add_GotFocus(_OptionButtonInOptionEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_OptionButtonInOptionEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_OptionButtonInOptionEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_OptionButtonInOptionEvents_LostFocusEventHandler Handler);
        void add_MouseDown(_OptionButtonInOptionEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_OptionButtonInOptionEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_OptionButtonInOptionEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_OptionButtonInOptionEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_OptionButtonInOptionEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_OptionButtonInOptionEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_OptionButtonInOptionEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_OptionButtonInOptionEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_OptionButtonInOptionEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_OptionButtonInOptionEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_OptionButtonInOptionEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_OptionButtonInOptionEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// These delegates copy the sink signatures exactly, since this sink has no Cancel or Response
    /// to turn into out; the focus delegates take no arguments.
    /// </summary>
    public delegate void _OptionButtonInOptionEvents_GotFocusEventHandler();
    public delegate void _OptionButtonInOptionEvents_LostFocusEventHandler();
    public delegate void _OptionButtonInOptionEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionButtonInOptionEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionButtonInOptionEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionButtonInOptionEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _OptionButtonInOptionEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _OptionButtonInOptionEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Declares no event methods, so no DISPID maps to any member of this sink; its ComImport
    /// attribute and Guid are all it carries.
    /// </summary>
    [ComImport, Guid("300471E2-7426-11CE-AB64-00AA0042B7CE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CustomControlInReportEvents { }
    /// <summary>
    /// With no members to subscribe to, this interface carries only the ComEventInterface link from
    /// the empty sink to its provider type; casting a source to it offers nothing to attach.
    /// </summary>
    [ComEventInterface(typeof(_CustomControlInReportEvents), typeof(_CustomControlInReportEvents_EventProvider)), ComVisible(false)]
    public interface _CustomControlInReportEvents_Event { }

    /// <summary>
    /// Sink with Click, the BeforeUpdate/AfterUpdate pair, Enter and Exit, focus, DblClick, mouse
    /// and key events; the check box, option button and toggle button sinks declare the same
    /// fourteen methods in the same order with the same DISPIDs.
    /// </summary>
    [ComImport, Guid("A843CCD0-6E2C-11CF-A219-00A0C90542FF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _PaletteButtonEvents
    {
        [DispId(-600)] void Click();
        /// <summary>
        /// BeforeUpdate (2061) and AfterUpdate (2062) appear together in every sink here that has
        /// either, with the same numbers in all of them, and only BeforeUpdate carries Cancel.
        /// </summary>
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        /// <summary>
        /// Enter (2019) takes nothing while Exit (2075) takes Cancel, so of the two only Exit hands
        /// a flag back through its delegate.
        /// </summary>
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        /// <summary>
        /// DblClick sits after the focus events here but is still reached by -601; Access calls it
        /// by that DISPID whatever its position in the interface.
        /// </summary>
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Fourteen add_/remove_ pairs, one per sink method and in the sink's order; because they are
    /// methods, callers use add_Click(handler) and remove_Click(handler) rather than the event
    /// operators.
    /// </summary>
    [ComEventInterface(typeof(_PaletteButtonEvents), typeof(_PaletteButtonEvents_EventProvider)), ComVisible(false)]
    public interface _PaletteButtonEvents_Event
    {
        void add_Click(_PaletteButtonEvents_ClickEventHandler Handler);
        void remove_Click(_PaletteButtonEvents_ClickEventHandler Handler);
        void add_BeforeUpdate(_PaletteButtonEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_PaletteButtonEvents_BeforeUpdateEventHandler Handler);
        void add_AfterUpdate(_PaletteButtonEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_PaletteButtonEvents_AfterUpdateEventHandler Handler);
        void add_Enter(_PaletteButtonEvents_EnterEventHandler Handler);
        void remove_Enter(_PaletteButtonEvents_EnterEventHandler Handler);
        void add_Exit(_PaletteButtonEvents_ExitEventHandler Handler);
        void remove_Exit(_PaletteButtonEvents_ExitEventHandler Handler);
        void add_GotFocus(_PaletteButtonEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_PaletteButtonEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_PaletteButtonEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_PaletteButtonEvents_LostFocusEventHandler Handler);
        void add_DblClick(_PaletteButtonEvents_DblClickEventHandler Handler);
        void remove_DblClick(_PaletteButtonEvents_DblClickEventHandler Handler);
        void add_MouseDown(_PaletteButtonEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_PaletteButtonEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_PaletteButtonEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_PaletteButtonEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_PaletteButtonEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_PaletteButtonEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_PaletteButtonEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_PaletteButtonEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_PaletteButtonEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_PaletteButtonEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_PaletteButtonEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_PaletteButtonEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// BeforeUpdate, Exit and DblClick are the three delegates with an out Cancel. Example: a
    /// BeforeUpdate handler whose only statement is Cancel = 0 compiles, while one with an if that
    /// sets Cancel on one branch only does not.
    /// </summary>
    public delegate void _PaletteButtonEvents_ClickEventHandler();
    public delegate void _PaletteButtonEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _PaletteButtonEvents_AfterUpdateEventHandler();
    public delegate void _PaletteButtonEvents_EnterEventHandler();
    public delegate void _PaletteButtonEvents_ExitEventHandler(out short Cancel);
    public delegate void _PaletteButtonEvents_GotFocusEventHandler();
    public delegate void _PaletteButtonEvents_LostFocusEventHandler();
    public delegate void _PaletteButtonEvents_DblClickEventHandler(out short Cancel);
    /// <summary>
    /// The mouse and key delegates copy the sink signatures unchanged, so a handler written for the
    /// section or tab control delegates of the same name has a matching parameter list, though the
    /// delegate types themselves are distinct.
    /// </summary>
    public delegate void _PaletteButtonEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _PaletteButtonEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _PaletteButtonEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _PaletteButtonEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _PaletteButtonEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _PaletteButtonEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Sink with Updated, Enter, Exit and the focus pair only; unlike most sinks here it has no
    /// click, mouse or key members.
    /// </summary>
    [ComImport, Guid("BC9E4352-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CustomControlEvents
    {
        /// <summary>
        /// Updated (2076) appears here and in the two object frame sinks; its Code stays ref in the
        /// delegate, so a handler can read it, unlike an out Cancel.
        /// </summary>
        [DispId(2076)] void Updated(ref short Code);
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
    }
    /// <summary>
    /// Declared as real C# events, so handlers attach with += and detach with -=; the compiler
    /// emits add_Updated and remove_Updated accessors, the same names the method-form interfaces
    /// spell out by hand.
    /// </summary>
    [ComEventInterface(typeof(_CustomControlEvents), typeof(_CustomControlEvents_EventProvider)), ComVisible(false)]
    public interface _CustomControlEvents_Event
    {
        event _CustomControlEvents_UpdatedEventHandler Updated;
        event _CustomControlEvents_EnterEventHandler Enter;
        event _CustomControlEvents_ExitEventHandler Exit;
        event _CustomControlEvents_GotFocusEventHandler GotFocus;
        event _CustomControlEvents_LostFocusEventHandler LostFocus;
    }
    /// <summary>
    /// Exit's Cancel is the only out parameter among these five delegates; Updated keeps Code as
    /// ref and the other three take no arguments.
    /// </summary>
    public delegate void _CustomControlEvents_UpdatedEventHandler(ref short Code);
    public delegate void _CustomControlEvents_EnterEventHandler();
    public delegate void _CustomControlEvents_ExitEventHandler(out short Cancel);
    public delegate void _CustomControlEvents_GotFocusEventHandler();
    public delegate void _CustomControlEvents_LostFocusEventHandler();

    /// <summary>
    /// Sink with Click, DblClick, mouse and key events plus Change; it has no focus, Enter, Exit or
    /// update members, so DblClick is its only event with a Cancel.
    /// </summary>
    [ComImport, Guid("3B06E972-E47C-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _TabControlEvents
    {
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
        /// <summary>
        /// Change takes no arguments; DISPID 2077 names Change in this sink, the combo box sink and
        /// the text box sink alike.
        /// </summary>
        [DispId(2077)] void Change();
    }
    /// <summary>
    /// Nine add_/remove_ pairs, one per sink method; Change is last here as in the sink.
    /// </summary>
    [ComEventInterface(typeof(_TabControlEvents), typeof(_TabControlEvents_EventProvider)), ComVisible(false)]
    public interface _TabControlEvents_Event
    {
        void add_Click(_TabControlEvents_ClickEventHandler Handler);
        void remove_Click(_TabControlEvents_ClickEventHandler Handler);
        void add_DblClick(_TabControlEvents_DblClickEventHandler Handler);
        void remove_DblClick(_TabControlEvents_DblClickEventHandler Handler);
        void add_MouseDown(_TabControlEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_TabControlEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_TabControlEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_TabControlEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_TabControlEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_TabControlEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_TabControlEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_TabControlEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_TabControlEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_TabControlEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_TabControlEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_TabControlEvents_KeyUpEventHandler Handler);
        void add_Change(_TabControlEvents_ChangeEventHandler Handler);
        void remove_Change(_TabControlEvents_ChangeEventHandler Handler);
    }
    /// <summary>
    /// DblClick is the only delegate here with an out Cancel; the key delegates keep KeyCode, Shift
    /// and KeyAscii as ref, and Click and Change take nothing.
    /// </summary>
    public delegate void _TabControlEvents_ClickEventHandler();
    public delegate void _TabControlEvents_DblClickEventHandler(out short Cancel);
    public delegate void _TabControlEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _TabControlEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _TabControlEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _TabControlEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _TabControlEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _TabControlEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _TabControlEvents_ChangeEventHandler();

    /// <summary>
    /// Sink with Updated, Enter, Exit, focus, Click, DblClick and the mouse events; it has no key
    /// events and no BeforeUpdate/AfterUpdate pair, both of which the bound object frame sink adds.
    /// </summary>
    [ComImport, Guid("BC9E434D-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ObjectFrameEvents
    {
        /// <summary>
        /// Updated comes first and carries Code by reference; Exit and DblClick are the members
        /// whose Cancel becomes out in their delegates.
        /// </summary>
        [DispId(2076)] void Updated(ref short Code);
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// Event form: ten C# events matching the ten sink methods by name, attached with += and
    /// detached with -=.
    /// </summary>
    [ComEventInterface(typeof(_ObjectFrameEvents), typeof(_ObjectFrameEvents_EventProvider)), ComVisible(false)]
    public interface _ObjectFrameEvents_Event
    {
        event _ObjectFrameEvents_UpdatedEventHandler Updated;
        event _ObjectFrameEvents_EnterEventHandler Enter;
        event _ObjectFrameEvents_ExitEventHandler Exit;
        event _ObjectFrameEvents_GotFocusEventHandler GotFocus;
        event _ObjectFrameEvents_LostFocusEventHandler LostFocus;
        event _ObjectFrameEvents_ClickEventHandler Click;
        event _ObjectFrameEvents_DblClickEventHandler DblClick;
        event _ObjectFrameEvents_MouseDownEventHandler MouseDown;
        event _ObjectFrameEvents_MouseMoveEventHandler MouseMove;
        event _ObjectFrameEvents_MouseUpEventHandler MouseUp;
    }
    /// <summary>
    /// Exit and DblClick have out Cancel; Updated's Code stays ref, as in the custom control
    /// delegates, and the remaining delegates copy the sink signatures.
    /// </summary>
    public delegate void _ObjectFrameEvents_UpdatedEventHandler(ref short Code);
    public delegate void _ObjectFrameEvents_EnterEventHandler();
    public delegate void _ObjectFrameEvents_ExitEventHandler(out short Cancel);
    public delegate void _ObjectFrameEvents_GotFocusEventHandler();
    public delegate void _ObjectFrameEvents_LostFocusEventHandler();
    public delegate void _ObjectFrameEvents_ClickEventHandler();
    public delegate void _ObjectFrameEvents_DblClickEventHandler(out short Cancel);
    public delegate void _ObjectFrameEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ObjectFrameEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ObjectFrameEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// Another sink with no event methods, so nothing here is keyed by DISPID.
    /// </summary>
    [ComImport, Guid("BC9E434E-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _PageBreakEvents { }
    /// <summary>
    /// Empty like its sink, so it offers no event to attach.
    /// </summary>
    [ComEventInterface(typeof(_PageBreakEvents), typeof(_PageBreakEvents_EventProvider)), ComVisible(false)]
    public interface _PageBreakEvents_Event { }

    /// <summary>
    /// Sink with two argument-free methods, Initialize and Terminate, at DISPIDs -6 and -7, outside
    /// the -600 to -607 range the other sinks share.
    /// </summary>
    [ComImport, Guid("58BF3100-B580-11CF-89A8-00A0C9054129"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DummyEvents
    {
        [DispId(-6)] void Initialize();
        [DispId(-7)] void Terminate();
    }
    /// <summary>
    /// Event form: Initialize and Terminate are C# events attached with += and detached with -=.
    /// </summary>
    [ComEventInterface(typeof(_DummyEvents), typeof(_DummyEvents_EventProvider)), ComVisible(false)]
    public interface _DummyEvents_Event
    {
        event _DummyEvents_InitializeEventHandler Initialize;
        event _DummyEvents_TerminateEventHandler Terminate;
    }
    /// <summary>
    /// Neither delegate has parameters, so nothing can flow back from a handler for these two
    /// events.
    /// </summary>
    public delegate void _DummyEvents_InitializeEventHandler();
    public delegate void _DummyEvents_TerminateEventHandler();

    /// <summary>
    /// Declares the same five events with the same DISPIDs as the section, image, page and label
    /// sinks; its Guid is what tells this sink apart from those.
    /// </summary>
    [ComImport, Guid("BC9E4342-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _RectangleEvents
    {
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// Unlike the section, image and page contracts, this one uses real C# events, so its handlers
    /// attach with += instead of add_ calls.
    /// </summary>
    [ComEventInterface(typeof(_RectangleEvents), typeof(_RectangleEvents_EventProvider)), ComVisible(false)]
    public interface _RectangleEvents_Event
    {
        event _RectangleEvents_ClickEventHandler Click;
        event _RectangleEvents_DblClickEventHandler DblClick;
        event _RectangleEvents_MouseDownEventHandler MouseDown;
        event _RectangleEvents_MouseMoveEventHandler MouseMove;
        event _RectangleEvents_MouseUpEventHandler MouseUp;
    }
    /// <summary>
    /// Only DblClick turns Cancel into out; the other four delegates match the sink signatures.
    /// </summary>
    public delegate void _RectangleEvents_ClickEventHandler();
    public delegate void _RectangleEvents_DblClickEventHandler(out short Cancel);
    public delegate void _RectangleEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _RectangleEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _RectangleEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// Sink with fifteen methods: the object frame set of Updated, Enter, Exit, focus, Click,
    /// DblClick and mouse events, plus the BeforeUpdate/AfterUpdate pair and the key events.
    /// </summary>
    [ComImport, Guid("BC9E4349-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _BoundObjectFrameEvents
    {
        /// <summary>
        /// Updated comes first here but its DISPID, 2076, not its position, is what Access uses to
        /// call it; BeforeUpdate and AfterUpdate follow with 2061 and 2062.
        /// </summary>
        [DispId(2076)] void Updated(ref short Code);
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Event form: fifteen C# events, one per sink method, so handlers use += and -=.
    /// </summary>
    [ComEventInterface(typeof(_BoundObjectFrameEvents), typeof(_BoundObjectFrameEvents_EventProvider)), ComVisible(false)]
    public interface _BoundObjectFrameEvents_Event
    {
        event _BoundObjectFrameEvents_UpdatedEventHandler Updated;
        event _BoundObjectFrameEvents_BeforeUpdateEventHandler BeforeUpdate;
        event _BoundObjectFrameEvents_AfterUpdateEventHandler AfterUpdate;
        event _BoundObjectFrameEvents_EnterEventHandler Enter;
        event _BoundObjectFrameEvents_ExitEventHandler Exit;
        event _BoundObjectFrameEvents_GotFocusEventHandler GotFocus;
        event _BoundObjectFrameEvents_LostFocusEventHandler LostFocus;
        event _BoundObjectFrameEvents_ClickEventHandler Click;
        event _BoundObjectFrameEvents_DblClickEventHandler DblClick;
        event _BoundObjectFrameEvents_MouseDownEventHandler MouseDown;
        event _BoundObjectFrameEvents_MouseMoveEventHandler MouseMove;
        event _BoundObjectFrameEvents_MouseUpEventHandler MouseUp;
        event _BoundObjectFrameEvents_KeyDownEventHandler KeyDown;
        event _BoundObjectFrameEvents_KeyPressEventHandler KeyPress;
        event _BoundObjectFrameEvents_KeyUpEventHandler KeyUp;
    }
    /// <summary>
    /// BeforeUpdate, Exit and DblClick have out Cancel; every other parameter, Code included,
    /// either stays ref or is absent.
    /// </summary>
    public delegate void _BoundObjectFrameEvents_UpdatedEventHandler(ref short Code);
    public delegate void _BoundObjectFrameEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _BoundObjectFrameEvents_AfterUpdateEventHandler();
    public delegate void _BoundObjectFrameEvents_EnterEventHandler();
    public delegate void _BoundObjectFrameEvents_ExitEventHandler(out short Cancel);
    public delegate void _BoundObjectFrameEvents_GotFocusEventHandler();
    public delegate void _BoundObjectFrameEvents_LostFocusEventHandler();
    public delegate void _BoundObjectFrameEvents_ClickEventHandler();
    public delegate void _BoundObjectFrameEvents_DblClickEventHandler(out short Cancel);
    public delegate void _BoundObjectFrameEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _BoundObjectFrameEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _BoundObjectFrameEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _BoundObjectFrameEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _BoundObjectFrameEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _BoundObjectFrameEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Same fourteen methods, order and DISPIDs as the palette button sink. The delegate types
    /// differ, so one handler method can be converted to either delegate, but a delegate instance
    /// made for one cannot be passed to the other's add_ method.
    /// </summary>
    [ComImport, Guid("BC9E4347-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CheckBoxEvents
    {
        [DispId(-600)] void Click();
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Fourteen add_/remove_ pairs in the sink's order; each takes only the _CheckBoxEvents
    /// delegate of the same event name.
    /// </summary>
    [ComEventInterface(typeof(_CheckBoxEvents), typeof(_CheckBoxEvents_EventProvider)), ComVisible(false)]
    public interface _CheckBoxEvents_Event
    {
        void add_Click(_CheckBoxEvents_ClickEventHandler Handler);
        void remove_Click(_CheckBoxEvents_ClickEventHandler Handler);
        void add_BeforeUpdate(_CheckBoxEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_CheckBoxEvents_BeforeUpdateEventHandler Handler);
        void add_AfterUpdate(_CheckBoxEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_CheckBoxEvents_AfterUpdateEventHandler Handler);
        void add_Enter(_CheckBoxEvents_EnterEventHandler Handler);
        void remove_Enter(_CheckBoxEvents_EnterEventHandler Handler);
        void add_Exit(_CheckBoxEvents_ExitEventHandler Handler);
        void remove_Exit(_CheckBoxEvents_ExitEventHandler Handler);
        void add_GotFocus(_CheckBoxEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_CheckBoxEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_CheckBoxEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_CheckBoxEvents_LostFocusEventHandler Handler);
        void add_DblClick(_CheckBoxEvents_DblClickEventHandler Handler);
        void remove_DblClick(_CheckBoxEvents_DblClickEventHandler Handler);
        void add_MouseDown(_CheckBoxEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_CheckBoxEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_CheckBoxEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_CheckBoxEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_CheckBoxEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_CheckBoxEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_CheckBoxEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_CheckBoxEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_CheckBoxEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_CheckBoxEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_CheckBoxEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_CheckBoxEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// As for the palette button, BeforeUpdate, Exit and DblClick carry out Cancel; the mouse and
    /// key delegates keep every parameter ref.
    /// </summary>
    public delegate void _CheckBoxEvents_ClickEventHandler();
    public delegate void _CheckBoxEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _CheckBoxEvents_AfterUpdateEventHandler();
    public delegate void _CheckBoxEvents_EnterEventHandler();
    public delegate void _CheckBoxEvents_ExitEventHandler(out short Cancel);
    public delegate void _CheckBoxEvents_GotFocusEventHandler();
    public delegate void _CheckBoxEvents_LostFocusEventHandler();
    public delegate void _CheckBoxEvents_DblClickEventHandler(out short Cancel);
    public delegate void _CheckBoxEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CheckBoxEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CheckBoxEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CheckBoxEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _CheckBoxEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _CheckBoxEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Same eight focus, mouse and key methods and DISPIDs as the option button InOption sink, and
    /// again no event with a Cancel or Response.
    /// </summary>
    [ComImport, Guid("BC9E435D-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CheckBoxInOptionEvents
    {
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Eight add_/remove_ pairs matching the sink, subscribed by calling add_ and remove_ directly.
    /// </summary>
    [ComEventInterface(typeof(_CheckBoxInOptionEvents), typeof(_CheckBoxInOptionEvents_EventProvider)), ComVisible(false)]
    public interface _CheckBoxInOptionEvents_Event
    {
        void add_GotFocus(_CheckBoxInOptionEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_CheckBoxInOptionEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_CheckBoxInOptionEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_CheckBoxInOptionEvents_LostFocusEventHandler Handler);
        void add_MouseDown(_CheckBoxInOptionEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_CheckBoxInOptionEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_CheckBoxInOptionEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_CheckBoxInOptionEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_CheckBoxInOptionEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_CheckBoxInOptionEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_CheckBoxInOptionEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_CheckBoxInOptionEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_CheckBoxInOptionEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_CheckBoxInOptionEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_CheckBoxInOptionEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_CheckBoxInOptionEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// All eight delegates copy the sink signatures unchanged, with no out parameter.
    /// </summary>
    public delegate void _CheckBoxInOptionEvents_GotFocusEventHandler();
    public delegate void _CheckBoxInOptionEvents_LostFocusEventHandler();
    public delegate void _CheckBoxInOptionEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CheckBoxInOptionEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CheckBoxInOptionEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CheckBoxInOptionEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _CheckBoxInOptionEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _CheckBoxInOptionEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// The text box set extended with NotInList: the update pair, Change, NotInList, Enter, Exit,
    /// focus, Click, DblClick, mouse and key events, sixteen methods, more than any sink here but
    /// the form sink.
    /// </summary>
    [ComImport, Guid("BC9E434C-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ComboBoxEvents
    {
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2077)] void Change();
        /// <summary>
        /// NotInList (2078) is the only event here with a string argument: NewData is ref in sink
        /// and delegate, so a handler can read the text and replace it, while Response turns out
        /// and must be set.
        /// </summary>
        [DispId(2078)] void NotInList(ref string NewData, ref short Response);
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Sixteen add_/remove_ pairs, one per sink method; NotInList is subscribed like the rest,
    /// through add_NotInList and remove_NotInList.
    /// </summary>
    [ComEventInterface(typeof(_ComboBoxEvents), typeof(_ComboBoxEvents_EventProvider)), ComVisible(false)]
    public interface _ComboBoxEvents_Event
    {
        void add_BeforeUpdate(_ComboBoxEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_ComboBoxEvents_BeforeUpdateEventHandler Handler);
        void add_AfterUpdate(_ComboBoxEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_ComboBoxEvents_AfterUpdateEventHandler Handler);
        void add_Change(_ComboBoxEvents_ChangeEventHandler Handler);
        void remove_Change(_ComboBoxEvents_ChangeEventHandler Handler);
        void add_NotInList(_ComboBoxEvents_NotInListEventHandler Handler);
        void remove_NotInList(_ComboBoxEvents_NotInListEventHandler Handler);
        void add_Enter(_ComboBoxEvents_EnterEventHandler Handler);
        void remove_Enter(_ComboBoxEvents_EnterEventHandler Handler);
        void add_Exit(_ComboBoxEvents_ExitEventHandler Handler);
        void remove_Exit(_ComboBoxEvents_ExitEventHandler Handler);
        void add_GotFocus(_ComboBoxEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_ComboBoxEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_ComboBoxEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_ComboBoxEvents_LostFocusEventHandler Handler);
        void add_Click(_ComboBoxEvents_ClickEventHandler Handler);
        void remove_Click(_ComboBoxEvents_ClickEventHandler Handler);
        void add_DblClick(_ComboBoxEvents_DblClickEventHandler Handler);
        void remove_DblClick(_ComboBoxEvents_DblClickEventHandler Handler);
        void add_MouseDown(_ComboBoxEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_ComboBoxEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_ComboBoxEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_ComboBoxEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_ComboBoxEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_ComboBoxEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_ComboBoxEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_ComboBoxEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_ComboBoxEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_ComboBoxEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_ComboBoxEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_ComboBoxEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// Four delegates have an out parameter: BeforeUpdate, Exit and DblClick with Cancel, and
    /// NotInList with Response.
    /// </summary>
    public delegate void _ComboBoxEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _ComboBoxEvents_AfterUpdateEventHandler();
    public delegate void _ComboBoxEvents_ChangeEventHandler();
    /// <summary>
    /// Example: a handler that writes Response = 0 and leaves NewData alone ends with NewData still
    /// holding the string it received; assigning NewData a new string replaces what the ref
    /// parameter holds when the handler returns.
    /// </summary>
    public delegate void _ComboBoxEvents_NotInListEventHandler(ref string NewData, out short Response);
    public delegate void _ComboBoxEvents_EnterEventHandler();
    public delegate void _ComboBoxEvents_ExitEventHandler(out short Cancel);
    public delegate void _ComboBoxEvents_GotFocusEventHandler();
    public delegate void _ComboBoxEvents_LostFocusEventHandler();
    public delegate void _ComboBoxEvents_ClickEventHandler();
    public delegate void _ComboBoxEvents_DblClickEventHandler(out short Cancel);
    public delegate void _ComboBoxEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ComboBoxEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ComboBoxEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ComboBoxEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _ComboBoxEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _ComboBoxEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Sink with Click, Enter, Exit, focus, DblClick, mouse and key events; it has no
    /// BeforeUpdate/AfterUpdate pair, so Exit and DblClick are its only events with a Cancel.
    /// </summary>
    [ComImport, Guid("BC9E4345-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CommandButtonEvents
    {
        [DispId(-600)] void Click();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Twelve add_/remove_ pairs, one per sink method in the same order.
    /// </summary>
    [ComEventInterface(typeof(_CommandButtonEvents), typeof(_CommandButtonEvents_EventProvider)), ComVisible(false)]
    public interface _CommandButtonEvents_Event
    {
        void add_Click(_CommandButtonEvents_ClickEventHandler Handler);
        void remove_Click(_CommandButtonEvents_ClickEventHandler Handler);
        void add_Enter(_CommandButtonEvents_EnterEventHandler Handler);
        void remove_Enter(_CommandButtonEvents_EnterEventHandler Handler);
        void add_Exit(_CommandButtonEvents_ExitEventHandler Handler);
        void remove_Exit(_CommandButtonEvents_ExitEventHandler Handler);
        void add_GotFocus(_CommandButtonEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_CommandButtonEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_CommandButtonEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_CommandButtonEvents_LostFocusEventHandler Handler);
        void add_DblClick(_CommandButtonEvents_DblClickEventHandler Handler);
        void remove_DblClick(_CommandButtonEvents_DblClickEventHandler Handler);
        void add_MouseDown(_CommandButtonEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_CommandButtonEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_CommandButtonEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_CommandButtonEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_CommandButtonEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_CommandButtonEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_CommandButtonEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_CommandButtonEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_CommandButtonEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_CommandButtonEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_CommandButtonEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_CommandButtonEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// Exit and DblClick are the delegates with out Cancel; Click, Enter and the focus delegates
    /// take no arguments.
    /// </summary>
    public delegate void _CommandButtonEvents_ClickEventHandler();
    public delegate void _CommandButtonEvents_EnterEventHandler();
    public delegate void _CommandButtonEvents_ExitEventHandler(out short Cancel);
    public delegate void _CommandButtonEvents_GotFocusEventHandler();
    public delegate void _CommandButtonEvents_LostFocusEventHandler();
    public delegate void _CommandButtonEvents_DblClickEventHandler(out short Cancel);
    public delegate void _CommandButtonEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CommandButtonEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CommandButtonEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _CommandButtonEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _CommandButtonEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _CommandButtonEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Largest sink here at thirty methods: Current, the insert, update and delete events with the
    /// delete-confirm pair, Open, Load, Resize, Activate, Deactivate, Unload, Close, the two filter
    /// events, Error, Timer and the shared focus, click, mouse and key events; it has no Enter or
    /// Exit.
    /// </summary>
    [ComImport, Guid("331FDCFB-CF31-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _FormEvents
    {
        /// <summary>
        /// ApplyFilter (2156) and Filter (2155) each pair Cancel with a ref short type code, so the
        /// handler can read ApplyType or FilterType but must write Cancel.
        /// </summary>
        [DispId(2156)] void ApplyFilter(ref short Cancel, ref short ApplyType);
        /// <summary>
        /// Dirty uses 2205, the highest DISPID in this file, and carries only Cancel.
        /// </summary>
        [DispId(2205)] void Dirty(ref short Cancel);
        /// <summary>
        /// Load (2067) and Current (2058) take no arguments; this sink's DISPIDs do not follow
        /// declaration order, so a member's position says nothing about its number.
        /// </summary>
        [DispId(2067)] void Load();
        [DispId(2058)] void Current();
        /// <summary>
        /// BeforeInsert, BeforeUpdate and Delete each carry Cancel alone, while AfterInsert and
        /// AfterUpdate take nothing.
        /// </summary>
        [DispId(2059)] void BeforeInsert(ref short Cancel);
        [DispId(2060)] void AfterInsert();
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2063)] void Delete(ref short Cancel);
        /// <summary>
        /// BeforeDelConfirm passes both Cancel and Response by reference and its delegate turns
        /// both into out; AfterDelConfirm's single Status stays ref, so its handler can read it.
        /// </summary>
        [DispId(2064)] void BeforeDelConfirm(ref short Cancel, ref short Response);
        [DispId(2065)] void AfterDelConfirm(ref short Status);
        /// <summary>
        /// Open and Unload carry Cancel, while Load, Resize, Close, Activate and Deactivate take no
        /// arguments.
        /// </summary>
        [DispId(2066)] void Open(ref short Cancel);
        [DispId(2068)] void Resize();
        [DispId(2069)] void Unload(ref short Cancel);
        [DispId(2070)] void Close();
        [DispId(2071)] void Activate();
        [DispId(2072)] void Deactivate();
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
        /// <summary>
        /// Error passes DataErr and Response; the delegate keeps DataErr ref, so a handler can read
        /// it, and makes Response out, so it must be set.
        /// </summary>
        [DispId(2083)] void Error(ref short DataErr, ref short Response);
        /// <summary>
        /// Timer (2084) has no arguments, so its handler gets and returns nothing.
        /// </summary>
        [DispId(2084)] void Timer();
        [DispId(2155)] void Filter(ref short Cancel, ref short FilterType);
    }
    /// <summary>
    /// Event form: thirty C# events, one per sink method, attached with += and detached with -=;
    /// each event's delegate type is declared right below.
    /// </summary>
    [ComEventInterface(typeof(_FormEvents), typeof(_FormEvents_EventProvider)), ComVisible(false)]
    public interface _FormEvents_Event
    {
        event _FormEvents_ApplyFilterEventHandler ApplyFilter;
        event _FormEvents_DirtyEventHandler Dirty;
        event _FormEvents_LoadEventHandler Load;
        event _FormEvents_CurrentEventHandler Current;
        event _FormEvents_BeforeInsertEventHandler BeforeInsert;
        event _FormEvents_AfterInsertEventHandler AfterInsert;
        event _FormEvents_BeforeUpdateEventHandler BeforeUpdate;
        event _FormEvents_AfterUpdateEventHandler AfterUpdate;
        event _FormEvents_DeleteEventHandler Delete;
        event _FormEvents_BeforeDelConfirmEventHandler BeforeDelConfirm;
        event _FormEvents_AfterDelConfirmEventHandler AfterDelConfirm;
        event _FormEvents_OpenEventHandler Open;
        event _FormEvents_ResizeEventHandler Resize;
        event _FormEvents_UnloadEventHandler Unload;
        event _FormEvents_CloseEventHandler Close;
        event _FormEvents_ActivateEventHandler Activate;
        event _FormEvents_DeactivateEventHandler Deactivate;
        event _FormEvents_GotFocusEventHandler GotFocus;
        event _FormEvents_LostFocusEventHandler LostFocus;
        event _FormEvents_ClickEventHandler Click;
        event _FormEvents_DblClickEventHandler DblClick;
        event _FormEvents_MouseDownEventHandler MouseDown;
        event _FormEvents_MouseMoveEventHandler MouseMove;
        event _FormEvents_MouseUpEventHandler MouseUp;
        event _FormEvents_KeyDownEventHandler KeyDown;
        event _FormEvents_KeyPressEventHandler KeyPress;
        event _FormEvents_KeyUpEventHandler KeyUp;
        event _FormEvents_ErrorEventHandler Error;
        event _FormEvents_TimerEventHandler Timer;
        event _FormEvents_FilterEventHandler Filter;
    }
    /// <summary>
    /// Eleven of these thirty delegates have out parameters, twelve out parameters in all because
    /// BeforeDelConfirm has two; every Cancel and Response is out, while ApplyType, Status,
    /// DataErr, FilterType and the mouse and key values stay ref.
    /// </summary>
    public delegate void _FormEvents_ApplyFilterEventHandler(out short Cancel, ref short ApplyType);
    public delegate void _FormEvents_DirtyEventHandler(out short Cancel);
    public delegate void _FormEvents_LoadEventHandler();
    public delegate void _FormEvents_CurrentEventHandler();
    public delegate void _FormEvents_BeforeInsertEventHandler(out short Cancel);
    public delegate void _FormEvents_AfterInsertEventHandler();
    public delegate void _FormEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _FormEvents_AfterUpdateEventHandler();
    public delegate void _FormEvents_DeleteEventHandler(out short Cancel);
    /// <summary>
    /// Example: a BeforeDelConfirm handler must assign both values on every path, such as Cancel =
    /// 0 and Response = 0; setting only Cancel fails to compile.
    /// </summary>
    public delegate void _FormEvents_BeforeDelConfirmEventHandler(out short Cancel, out short Response);
    /// <summary>
    /// Status is the only parameter of AfterDelConfirm and stays ref, so the handler may read it
    /// without assigning anything.
    /// </summary>
    public delegate void _FormEvents_AfterDelConfirmEventHandler(ref short Status);
    public delegate void _FormEvents_OpenEventHandler(out short Cancel);
    public delegate void _FormEvents_ResizeEventHandler();
    public delegate void _FormEvents_UnloadEventHandler(out short Cancel);
    public delegate void _FormEvents_CloseEventHandler();
    public delegate void _FormEvents_ActivateEventHandler();
    public delegate void _FormEvents_DeactivateEventHandler();
    public delegate void _FormEvents_GotFocusEventHandler();
    public delegate void _FormEvents_LostFocusEventHandler();
    public delegate void _FormEvents_ClickEventHandler();
    public delegate void _FormEvents_DblClickEventHandler(out short Cancel);
    public delegate void _FormEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _FormEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _FormEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _FormEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _FormEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _FormEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);
    /// <summary>
    /// DataErr stays ref and comes first, Response is out: a handler that assigns Response on each
    /// branch compiles even if it never touches DataErr.
    /// </summary>
    public delegate void _FormEvents_ErrorEventHandler(ref short DataErr, out short Response);
    public delegate void _FormEvents_TimerEventHandler();
    /// <summary>
    /// Filter mirrors ApplyFilter: out Cancel first, then FilterType by reference.
    /// </summary>
    public delegate void _FormEvents_FilterEventHandler(out short Cancel, ref short FilterType);

    /// <summary>
    /// Five pointer events with the same DISPIDs as the section, rectangle, page and label sinks.
    /// </summary>
    [ComImport, Guid("BC9E4344-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ImageEvents
    {
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// Method form: five add_/remove_ pairs, so handlers are attached by calling add_Click and its
    /// siblings.
    /// </summary>
    [ComEventInterface(typeof(_ImageEvents), typeof(_ImageEvents_EventProvider)), ComVisible(false)]
    public interface _ImageEvents_Event
    {
        void add_Click(_ImageEvents_ClickEventHandler Handler);
        void remove_Click(_ImageEvents_ClickEventHandler Handler);
        void add_DblClick(_ImageEvents_DblClickEventHandler Handler);
        void remove_DblClick(_ImageEvents_DblClickEventHandler Handler);
        void add_MouseDown(_ImageEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_ImageEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_ImageEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_ImageEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_ImageEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_ImageEvents_MouseUpEventHandler Handler);
    }
    /// <summary>
    /// DblClick alone has out Cancel; the mouse delegates keep Button, Shift, X and Y by reference.
    /// </summary>
    public delegate void _ImageEvents_ClickEventHandler();
    public delegate void _ImageEvents_DblClickEventHandler(out short Cancel);
    public delegate void _ImageEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ImageEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ImageEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// Sink with the update pair, Enter, Exit, focus, Click, DblClick, mouse and key events: the
    /// text box set without Change, fourteen methods.
    /// </summary>
    [ComImport, Guid("BC9E434B-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ListBoxEvents
    {
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Event form: fourteen C# events in the sink's order, attached with +=.
    /// </summary>
    [ComEventInterface(typeof(_ListBoxEvents), typeof(_ListBoxEvents_EventProvider)), ComVisible(false)]
    public interface _ListBoxEvents_Event
    {
        event _ListBoxEvents_BeforeUpdateEventHandler BeforeUpdate;
        event _ListBoxEvents_AfterUpdateEventHandler AfterUpdate;
        event _ListBoxEvents_EnterEventHandler Enter;
        event _ListBoxEvents_ExitEventHandler Exit;
        event _ListBoxEvents_GotFocusEventHandler GotFocus;
        event _ListBoxEvents_LostFocusEventHandler LostFocus;
        event _ListBoxEvents_ClickEventHandler Click;
        event _ListBoxEvents_DblClickEventHandler DblClick;
        event _ListBoxEvents_MouseDownEventHandler MouseDown;
        event _ListBoxEvents_MouseMoveEventHandler MouseMove;
        event _ListBoxEvents_MouseUpEventHandler MouseUp;
        event _ListBoxEvents_KeyDownEventHandler KeyDown;
        event _ListBoxEvents_KeyPressEventHandler KeyPress;
        event _ListBoxEvents_KeyUpEventHandler KeyUp;
    }
    /// <summary>
    /// BeforeUpdate, Exit and DblClick carry out Cancel; the remaining eleven delegates keep the
    /// sink's parameters as they are.
    /// </summary>
    public delegate void _ListBoxEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _ListBoxEvents_AfterUpdateEventHandler();
    public delegate void _ListBoxEvents_EnterEventHandler();
    public delegate void _ListBoxEvents_ExitEventHandler(out short Cancel);
    public delegate void _ListBoxEvents_GotFocusEventHandler();
    public delegate void _ListBoxEvents_LostFocusEventHandler();
    public delegate void _ListBoxEvents_ClickEventHandler();
    public delegate void _ListBoxEvents_DblClickEventHandler(out short Cancel);
    public delegate void _ListBoxEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ListBoxEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ListBoxEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ListBoxEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _ListBoxEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _ListBoxEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Same fourteen methods and DISPIDs as the check box and palette button sinks, with its own
    /// Guid and delegate types.
    /// </summary>
    [ComImport, Guid("BC9E4346-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _OptionButtonEvents
    {
        [DispId(-600)] void Click();
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Fourteen add_/remove_ pairs in the sink's order.
    /// </summary>
    [ComEventInterface(typeof(_OptionButtonEvents), typeof(_OptionButtonEvents_EventProvider)), ComVisible(false)]
    public interface _OptionButtonEvents_Event
    {
        void add_Click(_OptionButtonEvents_ClickEventHandler Handler);
        void remove_Click(_OptionButtonEvents_ClickEventHandler Handler);
        void add_BeforeUpdate(_OptionButtonEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_OptionButtonEvents_BeforeUpdateEventHandler Handler);
        void add_AfterUpdate(_OptionButtonEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_OptionButtonEvents_AfterUpdateEventHandler Handler);
        void add_Enter(_OptionButtonEvents_EnterEventHandler Handler);
        void remove_Enter(_OptionButtonEvents_EnterEventHandler Handler);
        void add_Exit(_OptionButtonEvents_ExitEventHandler Handler);
        void remove_Exit(_OptionButtonEvents_ExitEventHandler Handler);
        void add_GotFocus(_OptionButtonEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_OptionButtonEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_OptionButtonEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_OptionButtonEvents_LostFocusEventHandler Handler);
        void add_DblClick(_OptionButtonEvents_DblClickEventHandler Handler);
        void remove_DblClick(_OptionButtonEvents_DblClickEventHandler Handler);
        void add_MouseDown(_OptionButtonEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_OptionButtonEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_OptionButtonEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_OptionButtonEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_OptionButtonEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_OptionButtonEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_OptionButtonEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_OptionButtonEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_OptionButtonEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_OptionButtonEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_OptionButtonEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_OptionButtonEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// Out Cancel appears on BeforeUpdate, Exit and DblClick only.
    /// </summary>
    public delegate void _OptionButtonEvents_ClickEventHandler();
    public delegate void _OptionButtonEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _OptionButtonEvents_AfterUpdateEventHandler();
    public delegate void _OptionButtonEvents_EnterEventHandler();
    public delegate void _OptionButtonEvents_ExitEventHandler(out short Cancel);
    public delegate void _OptionButtonEvents_GotFocusEventHandler();
    public delegate void _OptionButtonEvents_LostFocusEventHandler();
    public delegate void _OptionButtonEvents_DblClickEventHandler(out short Cancel);
    public delegate void _OptionButtonEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionButtonEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionButtonEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionButtonEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _OptionButtonEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _OptionButtonEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Sink with the update pair, Enter, Exit, Click, DblClick and mouse events; it has neither
    /// focus nor key events.
    /// </summary>
    [ComImport, Guid("BC9E4348-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _OptionGroupEvents
    {
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// Nine add_/remove_ pairs in the sink's order, starting with BeforeUpdate.
    /// </summary>
    [ComEventInterface(typeof(_OptionGroupEvents), typeof(_OptionGroupEvents_EventProvider)), ComVisible(false)]
    public interface _OptionGroupEvents_Event
    {
        void add_BeforeUpdate(_OptionGroupEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_OptionGroupEvents_BeforeUpdateEventHandler Handler);
        void add_AfterUpdate(_OptionGroupEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_OptionGroupEvents_AfterUpdateEventHandler Handler);
        void add_Enter(_OptionGroupEvents_EnterEventHandler Handler);
        void remove_Enter(_OptionGroupEvents_EnterEventHandler Handler);
        void add_Exit(_OptionGroupEvents_ExitEventHandler Handler);
        void remove_Exit(_OptionGroupEvents_ExitEventHandler Handler);
        void add_Click(_OptionGroupEvents_ClickEventHandler Handler);
        void remove_Click(_OptionGroupEvents_ClickEventHandler Handler);
        void add_DblClick(_OptionGroupEvents_DblClickEventHandler Handler);
        void remove_DblClick(_OptionGroupEvents_DblClickEventHandler Handler);
        void add_MouseDown(_OptionGroupEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_OptionGroupEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_OptionGroupEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_OptionGroupEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_OptionGroupEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_OptionGroupEvents_MouseUpEventHandler Handler);
    }
    /// <summary>
    /// BeforeUpdate, Exit and DblClick have out Cancel; the other six delegates match the sink.
    /// </summary>
    public delegate void _OptionGroupEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _OptionGroupEvents_AfterUpdateEventHandler();
    public delegate void _OptionGroupEvents_EnterEventHandler();
    public delegate void _OptionGroupEvents_ExitEventHandler(out short Cancel);
    public delegate void _OptionGroupEvents_ClickEventHandler();
    public delegate void _OptionGroupEvents_DblClickEventHandler(out short Cancel);
    public delegate void _OptionGroupEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionGroupEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _OptionGroupEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// Another sink with the five pointer events at -600, -601 and -605 to -607.
    /// </summary>
    [ComImport, Guid("3B06E975-E47C-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _PageEvents
    {
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// Five add_/remove_ pairs; attach with add_Click(handler) and the like.
    /// </summary>
    [ComEventInterface(typeof(_PageEvents), typeof(_PageEvents_EventProvider)), ComVisible(false)]
    public interface _PageEvents_Event
    {
        void add_Click(_PageEvents_ClickEventHandler Handler);
        void remove_Click(_PageEvents_ClickEventHandler Handler);
        void add_DblClick(_PageEvents_DblClickEventHandler Handler);
        void remove_DblClick(_PageEvents_DblClickEventHandler Handler);
        void add_MouseDown(_PageEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_PageEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_PageEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_PageEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_PageEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_PageEvents_MouseUpEventHandler Handler);
    }
    /// <summary>
    /// Only DblClick's Cancel is out; the mouse delegates keep all four parameters by reference.
    /// </summary>
    public delegate void _PageEvents_ClickEventHandler();
    public delegate void _PageEvents_DblClickEventHandler(out short Cancel);
    public delegate void _PageEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _PageEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _PageEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// The combo box sink without NotInList: fifteen methods in the same order and with the same
    /// DISPIDs.
    /// </summary>
    [ComImport, Guid("BC9E4340-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _TextBoxEvents
    {
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        /// <summary>
        /// Change (2077) sits between AfterUpdate and Enter, as in the combo box sink; only its
        /// DISPID matters to Access.
        /// </summary>
        [DispId(2077)] void Change();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Fifteen add_/remove_ pairs, one per sink method, including Change.
    /// </summary>
    [ComEventInterface(typeof(_TextBoxEvents), typeof(_TextBoxEvents_EventProvider)), ComVisible(false)]
    public interface _TextBoxEvents_Event
    {
        void add_BeforeUpdate(_TextBoxEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_TextBoxEvents_BeforeUpdateEventHandler Handler);
        void add_AfterUpdate(_TextBoxEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_TextBoxEvents_AfterUpdateEventHandler Handler);
        void add_Change(_TextBoxEvents_ChangeEventHandler Handler);
        void remove_Change(_TextBoxEvents_ChangeEventHandler Handler);
        void add_Enter(_TextBoxEvents_EnterEventHandler Handler);
        void remove_Enter(_TextBoxEvents_EnterEventHandler Handler);
        void add_Exit(_TextBoxEvents_ExitEventHandler Handler);
        void remove_Exit(_TextBoxEvents_ExitEventHandler Handler);
        void add_GotFocus(_TextBoxEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_TextBoxEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_TextBoxEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_TextBoxEvents_LostFocusEventHandler Handler);
        void add_Click(_TextBoxEvents_ClickEventHandler Handler);
        void remove_Click(_TextBoxEvents_ClickEventHandler Handler);
        void add_DblClick(_TextBoxEvents_DblClickEventHandler Handler);
        void remove_DblClick(_TextBoxEvents_DblClickEventHandler Handler);
        void add_MouseDown(_TextBoxEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_TextBoxEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_TextBoxEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_TextBoxEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_TextBoxEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_TextBoxEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_TextBoxEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_TextBoxEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_TextBoxEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_TextBoxEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_TextBoxEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_TextBoxEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// BeforeUpdate, Exit and DblClick turn Cancel into out; Change, like Click, has no parameters.
    /// </summary>
    public delegate void _TextBoxEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _TextBoxEvents_AfterUpdateEventHandler();
    public delegate void _TextBoxEvents_ChangeEventHandler();
    public delegate void _TextBoxEvents_EnterEventHandler();
    public delegate void _TextBoxEvents_ExitEventHandler(out short Cancel);
    public delegate void _TextBoxEvents_GotFocusEventHandler();
    public delegate void _TextBoxEvents_LostFocusEventHandler();
    public delegate void _TextBoxEvents_ClickEventHandler();
    public delegate void _TextBoxEvents_DblClickEventHandler(out short Cancel);
    public delegate void _TextBoxEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _TextBoxEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _TextBoxEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _TextBoxEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _TextBoxEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _TextBoxEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Same fourteen methods, order and DISPIDs as the check box, option button and palette button
    /// sinks.
    /// </summary>
    [ComImport, Guid("BC9E434F-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ToggleButtonEvents
    {
        [DispId(-600)] void Click();
        [DispId(2061)] void BeforeUpdate(ref short Cancel);
        [DispId(2062)] void AfterUpdate();
        [DispId(2019)] void Enter();
        [DispId(2075)] void Exit(ref short Cancel);
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// The add_/remove_ pairs run in alphabetical order rather than the sink's; each pair still
    /// takes the delegate of its own event name, so the order changes nothing about which handler a
    /// method accepts.
    /// </summary>
    [ComEventInterface(typeof(_ToggleButtonEvents), typeof(_ToggleButtonEvents_EventProvider)), ComVisible(false)]
    public interface _ToggleButtonEvents_Event
    {
        void add_AfterUpdate(_ToggleButtonEvents_AfterUpdateEventHandler Handler);
        void remove_AfterUpdate(_ToggleButtonEvents_AfterUpdateEventHandler Handler);
        void add_BeforeUpdate(_ToggleButtonEvents_BeforeUpdateEventHandler Handler);
        void remove_BeforeUpdate(_ToggleButtonEvents_BeforeUpdateEventHandler Handler);
        void add_Click(_ToggleButtonEvents_ClickEventHandler Handler);
        void remove_Click(_ToggleButtonEvents_ClickEventHandler Handler);
        void add_DblClick(_ToggleButtonEvents_DblClickEventHandler Handler);
        void remove_DblClick(_ToggleButtonEvents_DblClickEventHandler Handler);
        void add_Enter(_ToggleButtonEvents_EnterEventHandler Handler);
        void remove_Enter(_ToggleButtonEvents_EnterEventHandler Handler);
        void add_Exit(_ToggleButtonEvents_ExitEventHandler Handler);
        void remove_Exit(_ToggleButtonEvents_ExitEventHandler Handler);
        void add_GotFocus(_ToggleButtonEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_ToggleButtonEvents_GotFocusEventHandler Handler);
        void add_KeyDown(_ToggleButtonEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_ToggleButtonEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_ToggleButtonEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_ToggleButtonEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_ToggleButtonEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_ToggleButtonEvents_KeyUpEventHandler Handler);
        void add_LostFocus(_ToggleButtonEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_ToggleButtonEvents_LostFocusEventHandler Handler);
        void add_MouseDown(_ToggleButtonEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_ToggleButtonEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_ToggleButtonEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_ToggleButtonEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_ToggleButtonEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_ToggleButtonEvents_MouseUpEventHandler Handler);
    }
    /// <summary>
    /// Delegates follow the sink's order; BeforeUpdate, Exit and DblClick have out Cancel.
    /// </summary>
    public delegate void _ToggleButtonEvents_ClickEventHandler();
    public delegate void _ToggleButtonEvents_BeforeUpdateEventHandler(out short Cancel);
    public delegate void _ToggleButtonEvents_AfterUpdateEventHandler();
    public delegate void _ToggleButtonEvents_EnterEventHandler();
    public delegate void _ToggleButtonEvents_ExitEventHandler(out short Cancel);
    public delegate void _ToggleButtonEvents_GotFocusEventHandler();
    public delegate void _ToggleButtonEvents_LostFocusEventHandler();
    public delegate void _ToggleButtonEvents_DblClickEventHandler(out short Cancel);
    public delegate void _ToggleButtonEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ToggleButtonEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ToggleButtonEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ToggleButtonEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _ToggleButtonEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _ToggleButtonEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// Same eight focus, mouse and key methods as the other two InOption sinks, again with nothing
    /// cancelable.
    /// </summary>
    [ComImport, Guid("BC9E435F-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ToggleButtonInOptionEvents
    {
        [DispId(2073)] void GotFocus();
        [DispId(2074)] void LostFocus();
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-602)] void KeyDown(ref short KeyCode, ref short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, ref short Shift);
    }
    /// <summary>
    /// Eight add_/remove_ pairs in the sink's order.
    /// </summary>
    [ComEventInterface(typeof(_ToggleButtonInOptionEvents), typeof(_ToggleButtonInOptionEvents_EventProvider)), ComVisible(false)]
    public interface _ToggleButtonInOptionEvents_Event
    {
        void add_GotFocus(_ToggleButtonInOptionEvents_GotFocusEventHandler Handler);
        void remove_GotFocus(_ToggleButtonInOptionEvents_GotFocusEventHandler Handler);
        void add_LostFocus(_ToggleButtonInOptionEvents_LostFocusEventHandler Handler);
        void remove_LostFocus(_ToggleButtonInOptionEvents_LostFocusEventHandler Handler);
        void add_MouseDown(_ToggleButtonInOptionEvents_MouseDownEventHandler Handler);
        void remove_MouseDown(_ToggleButtonInOptionEvents_MouseDownEventHandler Handler);
        void add_MouseMove(_ToggleButtonInOptionEvents_MouseMoveEventHandler Handler);
        void remove_MouseMove(_ToggleButtonInOptionEvents_MouseMoveEventHandler Handler);
        void add_MouseUp(_ToggleButtonInOptionEvents_MouseUpEventHandler Handler);
        void remove_MouseUp(_ToggleButtonInOptionEvents_MouseUpEventHandler Handler);
        void add_KeyDown(_ToggleButtonInOptionEvents_KeyDownEventHandler Handler);
        void remove_KeyDown(_ToggleButtonInOptionEvents_KeyDownEventHandler Handler);
        void add_KeyPress(_ToggleButtonInOptionEvents_KeyPressEventHandler Handler);
        void remove_KeyPress(_ToggleButtonInOptionEvents_KeyPressEventHandler Handler);
        void add_KeyUp(_ToggleButtonInOptionEvents_KeyUpEventHandler Handler);
        void remove_KeyUp(_ToggleButtonInOptionEvents_KeyUpEventHandler Handler);
    }
    /// <summary>
    /// All eight delegates keep the sink's parameters unchanged.
    /// </summary>
    public delegate void _ToggleButtonInOptionEvents_GotFocusEventHandler();
    public delegate void _ToggleButtonInOptionEvents_LostFocusEventHandler();
    public delegate void _ToggleButtonInOptionEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ToggleButtonInOptionEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ToggleButtonInOptionEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _ToggleButtonInOptionEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);
    public delegate void _ToggleButtonInOptionEvents_KeyPressEventHandler(ref short KeyAscii);
    public delegate void _ToggleButtonInOptionEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    /// <summary>
    /// A third sink with no event methods.
    /// </summary>
    [ComImport, Guid("90B322A5-F1D9-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __ControlInReportEvents { }
    /// <summary>
    /// Empty as well, so it exposes no add or remove member.
    /// </summary>
    [ComEventInterface(typeof(__ControlInReportEvents), typeof(__ControlInReportEvents_EventProvider)), ComVisible(false)]
    public interface __ControlInReportEvents_Event { }

    /// <summary>
    /// Five pointer events, the same methods and DISPIDs as the section, rectangle, image and page
    /// sinks.
    /// </summary>
    [ComImport, Guid("BC9E4341-F037-11CD-8701-00AA003F0F07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _LabelEvents
    {
        [DispId(-600)] void Click();
        [DispId(-601)] void DblClick(ref short Cancel);
        [DispId(-605)] void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-606)] void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [DispId(-607)] void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }
    /// <summary>
    /// DblClick's Cancel is out; the other four delegates keep the sink's signatures.
    /// </summary>
    public delegate void _LabelEvents_ClickEventHandler();
    public delegate void _LabelEvents_DblClickEventHandler(out short Cancel);
    public delegate void _LabelEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _LabelEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
    public delegate void _LabelEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
}
