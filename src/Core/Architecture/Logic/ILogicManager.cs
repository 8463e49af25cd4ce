/*
 * Declares the initialize and dispose pair that a manager goes through.
 */
namespace ElleLia.Core.Architecture.Logic
{
    public interface ILogicManager<TContainer>
    {
        void InitializeElement();
        void DisposeElement();
    }
}
