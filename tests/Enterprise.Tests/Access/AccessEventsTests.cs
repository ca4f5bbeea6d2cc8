/*
 * Checks how AccessObject's Events<T>() provider ties .NET delegates to Access's COM event
 * interfaces. A test subscribes through the add_/remove_ accessors or +=/-=, then Raise fires a
 * DISPID with its arguments at whatever handlers are connected and returns the final argument
 * values. Handlers append to the shared got list, so the order of delivery is checked by comparing
 * lists. AccessObject also counts connection-point Lookups, Releases and live SinkCount, which the
 * tests read after each subscription change to pin when the sink is advised and unadvised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using Access;
using AccessHost;
using Xunit;

namespace Enterprise.Tests.AccessLib
{
    /// <summary>
    /// xUnit builds a new instance for every test, so form, combo and got start fresh each time and
    /// no counter carries over.
    /// </summary>
    public class AccessEventsTests
    {
        // DISPIDs of Access's event interfaces.
        private const int Click = -600, KeyDown = -602, Load = 2067, Current = 2058, BeforeUpdate = 2061, Change = 2077, NotInList = 2078;
        // Access's DISPID of each event name (the same on every event interface that has it).
        private static readonly string[] table = ("Format 2079 Print 2080 Click -600 DblClick -601 MouseDown -605 MouseMove -606 MouseUp -607 " +
            "ItemAdded 0 ItemRemoved 1 GotFocus 2073 LostFocus 2074 KeyDown -602 KeyPress -603 KeyUp -604 BeforeUpdate 2061 AfterUpdate 2062 " +
            "Enter 2019 Exit 2075 Updated 2076 Change 2077 Initialize -6 Terminate -7 NotInList 2078 ApplyFilter 2156 Dirty 2205 Load 2067 " +
            "Current 2058 BeforeInsert 2059 AfterInsert 2060 Delete 2063 BeforeDelConfirm 2064 AfterDelConfirm 2065 Open 2066 Resize 2068 " +
            "Unload 2069 Close 2070 Activate 2071 Deactivate 2072 Error 2083 Timer 2084 Filter 2155").Split(' ');
        /// <summary>
        /// Two separate sources keep the counters of form and combo apart; form is used with
        /// _FormEvents_Event and combo with _ComboBoxEvents_Event.
        /// </summary>
        private readonly AccessObject form = new AccessObject(), combo = new AccessObject();
        private readonly List<string> got = new List<string>();

        [Fact]
        public void SubscribedHandlerReceivesTheEventWithItsArguments()
        {
            // The handler sees KeyCode and Shift by reference and records them as KeyCode/Shift.
            combo.Events<_ComboBoxEvents_Event>().add_KeyDown((ref short KeyCode, ref short Shift) => got.Add($"{KeyCode}/{Shift}"));
            // The arguments are boxed shorts, the type the handler's ref parameters take, so 13
            // and 1 arrive as the single entry 13/1.
            combo.Raise(KeyDown, (short)13, (short)1);
            Assert.Equal(new[] { "13/1" }, got);
        }

        [Fact]
        public void EveryEventOfEverySourceReachesItsHandlerByItsDispIdUntilItsProviderIsDisposed()
        {
            var expected = new List<string>();
            // Pairs up the alternating name and number entries of table: pair i is table[2i] and
            // table[2i+1], so Click maps to -600. ToDictionary would throw on a repeated name.
            var dispIds = Enumerable.Range(0, table.Length / 2).ToDictionary(i => table[2 * i], i => int.Parse(table[2 * i + 1]));
            Action<string> record = got.Add;
            // Only types marked ComEventInterfaceAttribute in the assembly that defines
            // _FormEvents_Event are taken as event interfaces.
            foreach (Type events in typeof(_FormEvents_Event).Assembly.GetTypes().Where(t => t.IsDefined(typeof(ComEventInterfaceAttribute), false)))
            {
                // A new source per interface, so the counters checked after Dispose cover this
                // interface alone.
                var source = new AccessObject();
                // Events<T> is generic and the interface is known only at run time, so the method
                // is closed over the type and invoked by reflection.
                object provider = typeof(AccessObject).GetMethod("Events").MakeGenericMethod(events).Invoke(source, null);
                foreach (MethodInfo add in events.GetMethods().Where(m => m.Name.StartsWith("add_")))
                {
                    // For example, _FormEvents_Event plus add_Load gives _FormEvents_Event.Load.
                    string name = events.Name + "." + add.Name.Substring(4);
                    Type type = add.GetParameters()[0].ParameterType;
                    // One parameter expression per Invoke parameter of the delegate type, by-ref
                    // types included, so the lambda's signature matches the event exactly.
                    var parameters = type.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                    // The compiled lambda ignores its arguments and calls record with the event's
                    // name.
                    add.Invoke(provider, new object[] { Expression.Lambda(type, Expression.Invoke(Expression.Constant(record), Expression.Constant(name)), parameters).Compile() });
                    // The DISPID is looked up by the bare event name, so every event must appear
                    // in table. The arguments are nulls, one per parameter, since the handler
                    // reads none. Raising right after subscribing keeps got in the same order as
                    // expected.
                    source.Raise(dispIds[add.Name.Substring(4)], new object[parameters.Length]);
                    expected.Add(name);
                }
                ((IDisposable)provider).Dispose();
                // After Dispose no sink is left and every lookup has been released.
                Assert.Equal((0, source.Lookups), (source.SinkCount, source.Releases));
            }
            // Pins the total number of add_ accessors found over all event interfaces, so a change
            // in what the scan finds fails here first.
            Assert.Equal(241, expected.Count);
            Assert.Equal(expected, got);
        }

        [Fact]
        public void RemovingTheLastHandlerUnadvisesAndReleasesTheConnectionPoint()
        {
            var events = form.Events<_FormEvents_Event>();
            _FormEvents_LoadEventHandler load = () => got.Add("load");
            _FormEvents_ClickEventHandler click = () => got.Add("click");
            events.Load += load;
            events.Click += click;
            events.Load -= load;
            // Removing Load leaves Click, so the sink stays advised and nothing is released yet.
            Assert.Equal((1, 0), (form.SinkCount, form.Releases));
            events.Click -= click;
            // Removing the last handler unadvises the sink and releases the connection point once.
            Assert.Equal((0, 1), (form.SinkCount, form.Releases));
            // With no handler left, raising Click records nothing.
            form.Raise(Click);
            Assert.Empty(got);
        }

        [Fact]
        public void SubscribingAfterTheLastRemovalConnectsAgain()
        {
            var events = combo.Events<_ComboBoxEvents_Event>();
            _ComboBoxEvents_ChangeEventHandler change = () => got.Add("change");
            events.add_Change(change);
            events.remove_Change(change);
            events.add_Change(change);
            combo.Raise(Change);
            // Two lookups with one release in between show that the second add_Change looked the
            // connection point up again and advised a new sink.
            Assert.Equal((2, 1, 1), (combo.Lookups, combo.Releases, combo.SinkCount));
            Assert.Equal(new[] { "change" }, got);
        }

        [Fact]
        public void TwoHandlersForTheSameEventBothRunAndAreRemovedOneByOne()
        {
            var events = form.Events<_FormEvents_Event>();
            _FormEvents_CurrentEventHandler a = () => got.Add("a"), b = () => got.Add("b");
            events.Current += a;
            events.Current += b;
            form.Raise(Current);
            events.Current -= a;
            form.Raise(Current);
            // Handlers run in the order they were added; after a is removed, the second raise
            // reaches only b.
            Assert.Equal(new[] { "a", "b", "b" }, got);
        }

        [Fact]
        public void RemovingAHandlerNeverAddedChangesNothing()
        {
            var events = combo.Events<_ComboBoxEvents_Event>();
            // Removing before anything is added neither connects nor throws.
            events.remove_Click(() => { });
            events.add_Click(() => got.Add("click"));
            // This is a different delegate from the one added, so the click handler stays
            // subscribed and the sink is not released.
            events.remove_Click(() => { });
            combo.Raise(Click);
            Assert.Equal((1, 0), (combo.SinkCount, combo.Releases));
            Assert.Equal(new[] { "click" }, got);
        }

        [Fact]
        public void OutArgumentsGoBackToTheSource()
        {
            // BeforeUpdate's only parameter is out, so the handler has to assign it.
            form.Events<_FormEvents_Event>().BeforeUpdate += (out short Cancel) => Cancel = -1;
            combo.Events<_ComboBoxEvents_Event>().add_NotInList((ref string NewData, out short Response) => { NewData += "!"; Response = 2; });
            // Raise returns the arguments as the handlers left them. For BeforeUpdate, 0 goes in
            // and -1 comes back; for NotInList, the string gains ! and 0 becomes 2.
            Assert.Equal(new object[] { (short)-1 }, form.Raise(BeforeUpdate, (short)0));
            Assert.Equal(new object[] { "Oslo!", (short)2 }, combo.Raise(NotInList, "Oslo", (short)0));
        }
    }
}
