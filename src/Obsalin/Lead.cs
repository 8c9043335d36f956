namespace Obsalin
{
    /// <summary>
    /// One seller collected from an ad; Id is the seller's id.
    /// </summary>
    public class Lead
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string City { get; set; }
        public string Url { get; set; }
    }
}
