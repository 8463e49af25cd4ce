/*
 * Registers one non-lazy EventsSceneManager as the scene's IEventsSceneManager and passes it the
 * assigned config as a constructor argument, so the manager is built together with the container.
 */
using ElleLia.VF.Events.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Events.Logic
{
    [CreateAssetMenu(menuName = "Installers/Events/Events Scene Installer",
        fileName = "Events_Scene_Installer")]
    public class EventsSceneInstallerSO : ScriptableObjectInstaller
    {
        [SerializeField] private EventsSceneConfigSO _config;
        
        public override void InstallBindings()
        {
            Container.Bind<IEventsSceneManager>()
                .To<EventsSceneManager>()
                .AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
