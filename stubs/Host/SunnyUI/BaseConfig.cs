/*
 * Stand-in for the SunnyUI configuration base: one shared instance of the derived class.
 */
namespace Sunny.UI
{
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
