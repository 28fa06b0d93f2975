// Stand-in for Easy Touch Controls' touch handling: the device line `stick <x> <y>` holds the move
// joystick at x, y (each from -1 to 1; `stick 0 0` lets it go). Buttons take the OnPress messages of
// NGUI's `tap`/`press`/`release`.
using System.Globalization;
using UnityEngine;

namespace EasyTouchStandIn
{
    public static class DeviceVerbs
    {
        public static void RegisterDevice()
        {
            EngineLoop.RegisterVerb("stick", Stick);
        }

        static void Stick(string rest)
        {
            string[] xy = rest.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            float x, y;
            if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                Debug.Log("stick: expected `stick <x> <y>`");
                return;
            }
            bool any = false;
            foreach (ETCBase c in ETCInput.Controls().ToArray())
            {
                ETCJoystick j = c as ETCJoystick;
                if (j == null || !j.gameObject.activeInHierarchy) continue;
                j.Hold(new Vector2(x, y));
                any = true;
            }
            if (!any) Debug.Log("stick: no joystick on screen");
        }
    }
}
