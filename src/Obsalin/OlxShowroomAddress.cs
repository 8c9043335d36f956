/*
 * Holds one showroom address as settable strings; nothing is validated, defaulted or parsed.
 */
namespace Obsalin;

public class OlxShowroomAddress {
	public string Pincode { get; set; }

	public string addressLine1 { get; set; }

	public string addressLine2 { get; set; }

	public string locality { get; set; }

	public string city { get; set; }

	public string state { get; set; }

	/// <summary>
	/// Coordinates stay text, so no numeric range is checked.
	/// </summary>
	public string latitude { get; set; }

	public string longitude { get; set; }
}
