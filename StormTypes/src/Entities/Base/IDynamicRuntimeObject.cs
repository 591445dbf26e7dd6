/*
 * Gives runtime objects an OnCreated hook for their creation step.
 */
namespace StormTypes.Entities.Base
{
    public interface IDynamicRuntimeObject
    {
        void OnCreated();
    }
}
