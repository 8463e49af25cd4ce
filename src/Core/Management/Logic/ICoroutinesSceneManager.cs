/*
 * Interface for the coroutines manager; it declares no members.
 */
namespace ElleLia.Core.Management.Logic
{
    public interface ICoroutinesSceneManager
    {
    }
}
