namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Hands out the elements bound in a scene. Project hands out the project-wide ones.
    /// </summary>
    public interface ISceneContainer
    {
        ISceneContainer Project { get; }
        T GetElement<T>();
    }
}
