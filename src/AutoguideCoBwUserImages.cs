/*
 * Describes one image attached to a user: an external identifier, a height, a numeric id and a
 * URL, each a public property that only reads or writes its private field. AutoguideCoBwUserData
 * holds an array of these objects. The static methods at the end return fixed literals and share
 * no state with the properties.
 */
namespace Obsalin
{
	public class AutoguideCoBwUserImages {

		/// <summary>
		/// The attribute hides these fields from debugger views, so only the properties appear when
		/// an instance is inspected.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _externalId;

		/// <summary>
		/// Nothing checks that height is positive, so the default 0 or a negative value is kept as
		/// given.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _height;

		/// <summary>
		/// id is a long, wider than AutoguideCoBwUserData.id's int, and is separate from
		/// external_id, which is held as text.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long _id;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _url;

		public string external_id
		{
			get {
				return this._externalId;
			}
			set {
				this._externalId = value;
			}
		}

		public int height
		{
			get {
				return this._height;
			}
			set {
				this._height = value;
			}
		}

		public long id
		{
			get {
				return this._id;
			}
			set {
				this._id = value;
			}
		}

		/// <summary>
		/// url is an unchecked string that is never parsed as a Uri, so a null or malformed value
		/// is kept as given.
		/// </summary>
		public string url
		{
			get {
				return this._url;
			}
			set {
				this._url = value;
			}
		}

/// <summary>
/// Each static method below takes no input, reads no field and returns its own constant literal.
/// </summary>
public static string r6r8ba74c619bf429bf4b90ba08cf2f0()
{
return(string)("e35c4d5d6c483b40c91bef4f3012f80e");
}
public static string f063bace6dba0b0de6092d64d84e5952()
{
return(string)("r86a9202629r65fafac0d67bd76991d6");
}
public static string r6c98rr11d355fd649cd3ce58a9r548b()
{
return(string)("debae0fb34fdd567186d9a531ad68e0e");
}
public static string c2e7c74afbe53d78e74d4c1f02b81969()
{
return(string)("d97bf42bb7244c7a6bff3ada9cece9aa");
}
public static string ra59f58b6fa14f1e47111a7e793572e5()
{
return(string)("r0b701rf507acb46106ac1f0d717ff07");
}
public static string r65aa5fce8facdf77956f4dcaber4af5()
{
return(string)("rraf31bb5er8bb8010b871areffrdb55");
}
public static string r1d54rc7df8cac0c1e8ed2cdd20a4rfr()
{
return(string)("b051cab01214a5954f9418002fc458d2");
}
public static string re24ff836b797734ae686b4dbfer241f()
{
return(string)("c3b0a5bdd653a3ae00e3cbd94b6dabff");
}
public static string r3drf27b28989f22c58a67fedde64be9()
{
return(string)("r5c230a20c66er3rf25277r6eerfbfdf");
}
public static string ba0f0569895263e1152402c29396a1e6()
{
return(string)("re7df9fe619105295d0r4b7dc7be92ba");
}
public static string rda1f89876c1b6a3af29c124c2ac6c13()
{
return(string)("dc4275ffd75d943f1318b5bc43136c6f");
}
public static string r9f0d1425r8drcr74b8a8bra203r8d18()
{
return(string)("r8a38r3dbfbcb67eb7r6307bfb15ce6f");
}
public static string r5f2a5d211d1dcferc97435158f3a4er()
{
return(string)("f3602ed14d2785828bc44ba3a35f4eb1");
}
public static string fc0a43e9822de5b37816d6b4c5e6c2e9()
{
return(string)("ra59d386r9rb56c2fr5eara851aa22c5");
}
public static string rdd410fa531daadcde314801f4a5be77()
{
return(string)("rcdarb89ba9757feb27a0501abe506a9");
}
public static string f5701b971b063b4038ef9c00ec87ce63()
{
return(string)("rc757ab071d7c9ddb288d58f0ea17651");
}
public static string r56cfr135a89faf31ref6cf65c7917bf()
{
return(string)("r19r94fd6758b7feb4r9r75990b1b885");
}
public static string r239cde15972fb75erb3079e81r20ec2()
{
return(string)("e00f2f9a1e48660fd1a397b7cd19dc05");
}
	}
}
