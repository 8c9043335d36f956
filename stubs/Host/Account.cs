/*
 * Stand-in for the host program's account: the one the plug-in collects for.
 */
namespace Obsalin
{
    public class Account
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
