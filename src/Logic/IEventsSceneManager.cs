/*
 * The public face of the scene events manager: start and end notifications, the on/off switch, and
 * StartEvent, which begins the most recently fired event.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Events.Logic
{
    public interface IEventsSceneManager : ILogicManager<ISceneContainer>
    {
        event Action<EventControllerSchemeSO> OnEventStarted;
        event Action OnEventEnded;
        void SetEventsActivityState(bool p_enabled);
        void StartEvent();
    }
}
