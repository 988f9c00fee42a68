/*
 * Holds one collected lead: its listing id, user name and phone.
 */
namespace Obsalin
{
    public class Lead
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
