namespace Assets.Scripts.Scenes.Shop
{
    /// <summary>
    /// View для слота, например, предмета в инвентаре или в магазине
    /// </summary>
    public interface IGameEntityDrawer: IGameEntityModel
    {      
        /// <summary>
        /// Clears the view back to its empty state, for example an empty inventory or shop slot.
        /// </summary>
        void ResetToEmpty();
    }
}
