using StormTypes.BasicTypes.WorldMap;

namespace Assets.Scripts.Scenes.WorldMap
{
    /// <summary>
    /// Камера, позволяющая фокусировать на определенных точках
    /// </summary>
    internal interface IPointCamera
    {
        /// <summary>
        /// Focuses the camera on the world point with the given id.
        /// </summary>
        void LookAtPoint(WorldPointId wpid);
    }
}
