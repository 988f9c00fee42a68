namespace Obsalin.Shared
{
    public class TranslationTexts
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
    }
}
