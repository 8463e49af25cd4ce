/*
 * Wraps a Zenject container: GetElement resolves from it, and Project leads to the project-wide
 * container, or back to this one when none is given.
 */
using Zenject;

namespace ElleLia.Core.Architecture.Data
{
    public class SceneContainer : ISceneContainer
    {
        private readonly DiContainer _container;

        public SceneContainer(DiContainer p_container, ISceneContainer p_project = null)
        {
            _container = p_container;
            // The project-wide container is its own Project.
            Project = p_project ?? this;
        }

        public ISceneContainer Project { get; }

        public T GetElement<T>() => _container.Resolve<T>();
    }
}
