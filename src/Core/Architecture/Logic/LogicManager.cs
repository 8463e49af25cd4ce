namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Base of the managers: keeps the container that they take their elements from.
    /// </summary>
    public abstract class LogicManager<TContainer>
    {
        protected LogicManager(TContainer p_container) => Container = p_container;

        protected TContainer Container { get; }
    }
}
