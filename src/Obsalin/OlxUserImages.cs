/*
 * Holds one user image's identifiers, height and URL as settable properties.
 */
namespace Obsalin
{
    public class OlxUserImages
    {
        public string external_id { get; set; }
        public int height { get; set; }
        public long id { get; set; }
        public string url { get; set; }
    }
}
