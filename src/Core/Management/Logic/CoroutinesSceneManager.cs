/*
 * Has no members; the scene binds an instance so it can be resolved.
 */
namespace ElleLia.Core.Management.Logic
{
    public class CoroutinesSceneManager : ICoroutinesSceneManager
    {
    }
}
