/*
 * Supplies fixed English captions for starting and stopping.
 */
namespace Obsalin.Shared
{
    public class TranslationTexts
    {
        public string Start { get; } = "Start";
        public string Stop { get; } = "Stop";
    }
}
