using System;

namespace ElleLia.Core.Input.Logic
{
    public interface IInputSceneManager
    {
        /// <summary>
        /// UI input is on while any subscriber answers true.
        /// </summary>
        event Func<bool> EnableUiInput;
    }
}
