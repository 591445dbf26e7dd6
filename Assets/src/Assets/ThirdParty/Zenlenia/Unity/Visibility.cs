
namespace Assets.ThirdParty.Zenlenia.Unity
{
    /// <summary>
    /// Состояние видимости для CanvasGroup или Renderer
    /// </summary>
    public enum Visibility
    {
        /// <summary>
        /// Показать
        /// </summary>
        On, 

        /// <summary>
        /// Скрыть
        /// </summary>
        Off
    }
}
