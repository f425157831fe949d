/*
 * xUnit tests that fix EventHelper's key save and display formats and the MacroEvent string round
 * trip. They also pin down how malformed input behaves: a null result in one case, an exception in
 * another.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Indicator.Tests
{
    public class IndicatorTests
    {
        [Fact]
        public void KeySaveStringRoundTrips()
        {
            string saved = EventHelper.KeyEventArgsToSaveString(new KeyEventArgs(Keys.Control | Keys.A));

            // A key save string starts with the "K" tag and three flags. For Control+A, only the
            // middle flag (Control) is True.
            Assert.StartsWith("K|False|True|False|", saved);
            Assert.Equal(Keys.Control | Keys.A, EventHelper.KeyEventArgsFromSaveString(saved).KeyData);
        }

        [Fact]
        public void DisplayStringNamesModifiersAndKey()
        {
            Assert.Equal("Control + A", EventHelper.KeyEventArgsToDisplayString(new KeyEventArgs(Keys.Control | Keys.A)));
            // When the key code is itself a modifier key, only the modifier name is shown, with no
            // " + ControlKey" part.
            Assert.Equal("Control", EventHelper.KeyEventArgsToDisplayString(new KeyEventArgs(Keys.Control | Keys.ControlKey)));
            Assert.Equal("Alt + Tab", EventHelper.KeyEventArgsToDisplayString(new KeyEventArgs(Keys.Alt | Keys.Tab)));
            // Both modifiers are joined in the order Control then Shift. The ShiftKey code adds no
            // third name.
            Assert.Equal("Control + Shift", EventHelper.KeyEventArgsToDisplayString(new KeyEventArgs(Keys.Control | Keys.Shift | Keys.ShiftKey)));
        }

        [Fact]
        public void KeyCodeAndFlagsMakeKeyData()
        {
            // With flags (true, false, true), F5 comes back with Alt and Shift set and no Control.
            Assert.Equal(Keys.Alt | Keys.Shift | Keys.F5, EventHelper.KeyEventArgsFromKeyCode((int)Keys.F5, true, false, true).KeyData);
        }

        [Fact]
        public void MacroStepsRoundTrip()
        {
            MacroEvent mouse = new MacroEvent(MacroEventType.MouseDown, new MouseEventArgs(MouseButtons.Left, 1, 120, 45, 0), 30);
            // Expected layout: the type name, "¤", then "M|X|Y|Button|Clicks|Delta" (here 120, 45,
            // Left, 1, 0), then "¤" and the delay of 30.
            Assert.Equal("MouseDown¤M|120|45|Left|1|0¤30", mouse.ToString());

            MacroEvent restoredMouse = new MacroEvent();
            restoredMouse.FromString(mouse.ToString());
            MouseEventArgs m = (MouseEventArgs)restoredMouse.intEventArgs;
            Assert.Equal(MacroEventType.MouseDown, restoredMouse.intMacroEventType);
            // The four numbers are packed into arrays so one assert checks them in order.
            Assert.Equal(new[] { 120, 45, 1, 0 }, new[] { m.X, m.Y, m.Clicks, m.Delta });
            Assert.Equal(MouseButtons.Left, m.Button);
            Assert.Equal(30, restoredMouse.TimeSinceLastEvent);

            MacroEvent key = new MacroEvent(MacroEventType.KeyUp, new KeyEventArgs(Keys.Shift | Keys.B), 12);
            MacroEvent restoredKey = new MacroEvent();
            restoredKey.FromString(key.ToString());
            Assert.Equal(MacroEventType.KeyUp, restoredKey.intMacroEventType);
            Assert.Equal(Keys.Shift | Keys.B, ((KeyEventArgs)restoredKey.intEventArgs).KeyData);
            Assert.Equal(12, restoredKey.TimeSinceLastEvent);
        }

        [Fact]
        public void MalformedStringsFollowTheCodesErrorPaths()
        {
            // A mouse-tagged string makes the key parser return null rather than throw.
            Assert.Null(EventHelper.KeyEventArgsFromSaveString("M|1|2|Left|1|0"));
            // A "K" string with too few fields throws IndexOutOfRangeException, so callers must
            // catch it themselves.
            Assert.Throws<IndexOutOfRangeException>(() => EventHelper.KeyEventArgsFromSaveString("K|False|True"));

            MacroEvent other = new MacroEvent();
            // EventArgs.Empty is neither mouse nor key data, so after the round trip intEventArgs
            // is null and readers must check for that.
            other.FromString(new MacroEvent(MacroEventType.MouseMove, EventArgs.Empty, 5).ToString());
            Assert.Null(other.intEventArgs);
        }
    }
}
