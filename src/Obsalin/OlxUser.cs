/*
 * Holds one OlxUserData record under a single data property.
 */
using System.Net.Http;
using Newtonsoft.Json;
namespace Obsalin
{
public class OlxUser
{
    public OlxUserData data { get; set; }
}
}
