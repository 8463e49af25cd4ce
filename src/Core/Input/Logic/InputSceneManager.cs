/*
 * UI input is on if a subscriber answers true; subscribers are asked in order, stopping at the
 * first true, and with none it is off.
 */
using System;
using System.Linq;

namespace ElleLia.Core.Input.Logic
{
    public class InputSceneManager : IInputSceneManager
    {
        public event Func<bool> EnableUiInput;

        public bool IsUiInputEnabled =>
            EnableUiInput?.GetInvocationList().Any(p_handler => ((Func<bool>)p_handler)()) ?? false;
    }
}
