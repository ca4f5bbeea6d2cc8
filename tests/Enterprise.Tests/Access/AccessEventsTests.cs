using System.Collections.Generic;
using Access;
using AccessHost;
using Xunit;

namespace Enterprise.Tests.AccessLib
{
    public class AccessEventsTests
    {
        private readonly AccessObject form = new AccessObject(), combo = new AccessObject();
        private readonly List<string> got = new List<string>();

        [Fact]
        public void SubscribedHandlerReceivesTheEventWithItsArguments()
        {
            new _ComboBoxEvents_EventProvider(combo).add_KeyDown((ref short KeyCode, ref short Shift) => got.Add($"{KeyCode}/{Shift}"));
            combo.Raise("KeyDown", (short)13, (short)1);
            Assert.Equal(new[] { "13/1" }, got);
        }

        [Fact]
        public void RemovingTheLastHandlerUnadvisesAndReleasesTheConnectionPoint()
        {
            var events = new _FormEvents_EventProvider(form);
            _FormEvents_LoadEventHandler load = () => got.Add("load");
            _FormEvents_ClickEventHandler click = () => got.Add("click");
            events.Load += load;
            events.Click += click;
            events.Load -= load;
            Assert.Equal((1, 0), (form.SinkCount, form.Releases));
            events.Click -= click;
            Assert.Equal((0, 1), (form.SinkCount, form.Releases));
            form.Raise("Click");
            Assert.Empty(got);
        }

        [Fact]
        public void SubscribingAfterTheLastRemovalConnectsAgain()
        {
            var events = new _ComboBoxEvents_EventProvider(combo);
            _ComboBoxEvents_ChangeEventHandler change = () => got.Add("change");
            events.add_Change(change);
            events.remove_Change(change);
            events.add_Change(change);
            combo.Raise("Change");
            Assert.Equal((2, 1, 1), (combo.Lookups, combo.Releases, combo.SinkCount));
            Assert.Equal(new[] { "change" }, got);
        }

        [Fact]
        public void TwoHandlersForTheSameEventBothRunAndAreRemovedOneByOne()
        {
            var events = new _FormEvents_EventProvider(form);
            _FormEvents_CurrentEventHandler a = () => got.Add("a"), b = () => got.Add("b");
            events.Current += a;
            events.Current += b;
            form.Raise("Current");
            events.Current -= a;
            form.Raise("Current");
            Assert.Equal(new[] { "a", "b", "b" }, got);
        }

        [Fact]
        public void RemovingAHandlerNeverAddedChangesNothing()
        {
            var events = new _ComboBoxEvents_EventProvider(combo);
            events.remove_Click(() => { });
            events.add_Click(() => got.Add("click"));
            events.remove_Click(() => { });
            combo.Raise("Click");
            Assert.Equal((1, 0), (combo.SinkCount, combo.Releases));
            Assert.Equal(new[] { "click" }, got);
        }

        [Fact]
        public void OutArgumentsGoBackToTheSource()
        {
            new _FormEvents_EventProvider(form).BeforeUpdate += (out short Cancel) => Cancel = -1;
            new _ComboBoxEvents_EventProvider(combo).add_NotInList((ref string NewData, out short Response) => { NewData += "!"; Response = 2; });
            Assert.Equal(new object[] { (short)-1 }, form.Raise("BeforeUpdate", (short)0));
            Assert.Equal(new object[] { "Oslo!", (short)2 }, combo.Raise("NotInList", "Oslo", (short)0));
        }
    }
}
