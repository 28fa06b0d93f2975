// Stand-in for Easy Touch Controls' touch handling: the device line `stick <x> <y>` holds the move
// joystick at x, y (each from -1 to 1; `stick 0 0` lets it go), and `look <x> <y>` likewise swipes
// the touch pad (the free look). Buttons take the OnPress messages of NGUI's `tap`/`press`/`release`.
using System.Globalization;
using UnityEngine;

namespace EasyTouchStandIn
{
    public static class DeviceVerbs
    {
        public static void RegisterDevice()
        {
            EngineLoop.RegisterVerb("stick", Stick);
            EngineLoop.RegisterVerb("look", Look);
        }

        static void Look(string rest)
        {
            Vector2 xy;
            if (!Parse("look", rest, out xy)) return;
            bool any = false;
            foreach (ETCBase c in ETCInput.Controls().ToArray())
            {
                ETCTouchPad pad = c as ETCTouchPad;
                if (pad == null || !pad.gameObject.activeInHierarchy) continue;
                pad.Hold(xy);
                any = true;
            }
            if (!any) Debug.Log("look: no touch pad on screen");
        }

        static bool Parse(string verb, string rest, out Vector2 xy)
        {
            string[] parts = rest.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            float x = 0f, y = 0f;
            bool ok = parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
            if (!ok) Debug.Log(verb + ": expected `" + verb + " <x> <y>`");
            xy = new Vector2(x, y);
            return ok;
        }

        static void Stick(string rest)
        {
            Vector2 xy;
            if (!Parse("stick", rest, out xy)) return;
            bool any = false;
            foreach (ETCBase c in ETCInput.Controls().ToArray())
            {
                ETCJoystick j = c as ETCJoystick;
                if (j == null || !j.gameObject.activeInHierarchy) continue;
                j.Hold(xy);
                any = true;
            }
            if (!any) Debug.Log("stick: no joystick on screen");
        }
    }
}
