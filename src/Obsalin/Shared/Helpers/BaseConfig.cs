/*
 * Keeps one static instance of T per type argument, made with new T().
 */
namespace Obsalin.Shared.Helpers
{
    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }
}
