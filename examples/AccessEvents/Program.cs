// Plays the part of a program that automates Access: it subscribes handlers to the events of a
// form and of a combo box through their event interfaces, lets the stand-in Access objects
// (stubs/AccessHost) fire them by their DISPIDs, and removes the handlers again.
// Usage: AccessEvents.exe [text typed into the combo box]
using System;
using Access;
using AccessHost;

internal static class Program
{
    // DISPIDs of Access's _FormEvents and _ComboBoxEvents.
    private const int Load = 2067, BeforeUpdate = 2061, KeyPress = -603, NotInList = 2078;

    private static void Main(string[] args)
    {
        // With no argument the typed text is "oslo"; an empty argument is refused before any
        // object is made, since KeyPress is fired with typed[0], which an empty string does not
        // have.
        string typed = args.Length > 0 ? args[0] : "oslo";
        if (typed.Length == 0)
        {
            Console.Error.WriteLine("the text typed into the combo box is empty: give at least one character");
            Environment.ExitCode = 1;
            return;
        }
        var form = new AccessObject();
        var combo = new AccessObject();
        // Events<T>() gives each object's event interface; every handler subscribed through it
        // adds to that object's SinkCount, which the next lines print before and after.
        _FormEvents_Event formEvents = form.Events<_FormEvents_Event>();
        _ComboBoxEvents_Event comboEvents = combo.Events<_ComboBoxEvents_Event>();

        _FormEvents_LoadEventHandler load = () => Console.WriteLine("  handler: form loaded");
        // Cancel is an out parameter, so the handler must assign it; the value it sets is what the
        // form reads back from Raise's result.
        _FormEvents_BeforeUpdateEventHandler beforeUpdate = (out short Cancel) =>
        {
            Cancel = -1;
            Console.WriteLine("  handler: form BeforeUpdate, sets Cancel = -1");
        };
        // NewData comes in by ref and Response is out; the program reads both back from Raise's
        // result in argument order, NewData at index 0 and Response at 1.
        _ComboBoxEvents_NotInListEventHandler notInList = (ref string NewData, out short Response) =>
        {
            Console.WriteLine($"  handler: combo NotInList \"{NewData}\", sets NewData to upper case, Response = 2 (added)");
            NewData = NewData.ToUpperInvariant();
            Response = 2;
        };
        _ComboBoxEvents_KeyPressEventHandler keyPress = (ref short KeyAscii) =>
        {
            Console.WriteLine($"  handler: combo KeyPress '{(char)KeyAscii}', turns it into '*'");
            KeyAscii = (short)'*';
        };

        formEvents.Load += load;
        formEvents.BeforeUpdate += beforeUpdate;
        // The combo box's handlers are added and removed through the add_ and remove_ methods of
        // its event interface rather than with += and -=.
        comboEvents.add_NotInList(notInList);
        comboEvents.add_KeyPress(keyPress);
        Console.WriteLine($"subscribed: form holds {form.SinkCount} sinks, combo box {combo.SinkCount}");

        Console.WriteLine("form fires Load");
        form.Raise(Load);
        Console.WriteLine("form fires BeforeUpdate(Cancel = 0)");
        Console.WriteLine($"  form got back Cancel = {form.Raise(BeforeUpdate, (short)0)[0]}");
        Console.WriteLine($"combo box fires KeyPress('{typed[0]}')");
        // Raise returns objects, and the boxed short must be unboxed as short before the cast to
        // char, since a boxed short cannot be unboxed straight to char.
        Console.WriteLine($"  combo box got back KeyAscii = '{(char)(short)combo.Raise(KeyPress, (short)typed[0])[0]}'");
        Console.WriteLine($"combo box fires NotInList(\"{typed}\", Response = 0)");
        object[] back = combo.Raise(NotInList, typed, (short)0);
        Console.WriteLine($"  combo box got back NewData = \"{back[0]}\", Response = {back[1]}");

        // Removal matches the delegate instances that were added, which is why each handler is
        // kept in a variable rather than written inline twice.
        formEvents.Load -= load;
        formEvents.BeforeUpdate -= beforeUpdate;
        comboEvents.remove_NotInList(notInList);
        comboEvents.remove_KeyPress(keyPress);
        Console.WriteLine($"removed: form holds {form.SinkCount} sinks, combo box {combo.SinkCount}; " +
                          $"connection points released: form {form.Releases} of {form.Lookups}, combo box {combo.Releases} of {combo.Lookups}");
        // After every handler is removed, Load fires once more to show that nothing runs.
        Console.WriteLine("form fires Load again (no handler should run)");
        form.Raise(Load);
        ((IDisposable)formEvents).Dispose();
        ((IDisposable)comboEvents).Dispose();
    }
}
