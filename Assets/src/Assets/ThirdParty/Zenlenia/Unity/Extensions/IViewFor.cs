namespace Assets.ThirdParty.Zenlenia.Unity.Extensions
{
    /// <summary>
    /// Интерфей для вьюх, которые отображают игровые сущности
    /// </summary>
    public interface IViewFor<in T>
    {
        /// <summary>
        /// The contravariant T means a view for a base type can also be used where a view for a
        /// derived type is expected.
        /// </summary>
        void SetupFrom(T model);
    }
}
