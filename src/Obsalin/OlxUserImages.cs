/*
 * Holds one uploaded image's details in private backing fields that each public property reads and
 * writes unchanged, with no checks.
 */
using System.Diagnostics;

namespace Obsalin;

public class OlxUserImages {
	/// <summary>
	/// Hides the backing fields from the debugger's variable views, so only the properties show
	/// there.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _externalId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _height;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long _id;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _url;

	public string external_id {
		get => _externalId;
		set => _externalId = value;
	}

	public int height {
		get => _height;
		set => _height = value;
	}

	public long id {
		get => _id;
		set => _id = value;
	}

	public string url {
		get => _url;
		set => _url = value;
	}
}
