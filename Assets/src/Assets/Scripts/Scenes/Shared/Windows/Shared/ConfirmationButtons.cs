namespace Assets.Scripts.Scenes.Shared.Windows.Shared
{
    /// <summary>
    /// Типы кнопок в окне подтверждения
    /// </summary>
    public enum ConfirmationButtons
    {
        /// <summary>
        /// Invalid is 0, so a value that was never set is distinct from Ok and YesNo.
        /// </summary>
        Invalid = 0,
        Ok,
        YesNo
    }
}
