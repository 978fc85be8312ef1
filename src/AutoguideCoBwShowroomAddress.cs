/*
 * Holds one showroom's postal address and coordinates as eight string fields, each read and
 * written through a public property that does nothing but get or set that field. No property
 * validates, trims or converts its value, so a new instance holds null in every field until a
 * caller assigns it. The class also carries parameterless static methods that each return a fixed
 * string literal and touch no instance state.
 */
namespace Obsalin
{
	public class AutoguideCoBwShowroomAddress {

		/// <summary>
		/// The DebuggerBrowsable Never attribute on each backing field hides it from debugger
		/// variable windows, so an inspected instance shows only the public properties that wrap
		/// the same values.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _pincode;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _addressLine1;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _addressLine2;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _locality;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _city;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _state;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _latitude;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _longitude;

		/// <summary>
		/// Pincode is kept as text, so a code with leading zeros keeps them, and any string,
		/// including null or empty, is stored as given.
		/// </summary>
		public string Pincode
		{
			get {
				return this._pincode;
			}
			set {
				this._pincode = value;
			}
		}

		/// <summary>
		/// addressLine1 and addressLine2 are independent; nothing joins them or requires the first
		/// to be set before the second.
		/// </summary>
		public string addressLine1
		{
			get {
				return this._addressLine1;
			}
			set {
				this._addressLine1 = value;
			}
		}

		public string addressLine2
		{
			get {
				return this._addressLine2;
			}
			set {
				this._addressLine2 = value;
			}
		}

		public string locality
		{
			get {
				return this._locality;
			}
			set {
				this._locality = value;
			}
		}

		public string city
		{
			get {
				return this._city;
			}
			set {
				this._city = value;
			}
		}

		/// <summary>
		/// city and state are plain text with no list of allowed values, so their spelling and case
		/// are whatever the caller assigned.
		/// </summary>
		public string state
		{
			get {
				return this._state;
			}
			set {
				this._state = value;
			}
		}

		/// <summary>
		/// Coordinates are stored as strings with no parsing or range check, so a caller needing
		/// numbers must parse them and handle null, empty or malformed text itself; latitude can
		/// also be set without longitude, or the reverse.
		/// </summary>
		public string latitude
		{
			get {
				return this._latitude;
			}
			set {
				this._latitude = value;
			}
		}

		public string longitude
		{
			get {
				return this._longitude;
			}
			set {
				this._longitude = value;
			}
		}

/// <summary>
/// Each static method from here on takes no arguments, reads no field and returns the same literal
/// on every call, so its result never depends on an instance.
/// </summary>
public static string r26ae9f89cd8cr9f6cr11af4194r87bd()
{
return(string)("racb32be0cbb5e2ff7083a9a75007780");
}
public static string r2a72acrb9b5e4e4e3c526df278a61f1()
{
return(string)("rfbea44b7bd574c6d4c78b83493be8de");
}
public static string a7c977cbdc6d6832a3894ecba6d00ea3()
{
return(string)("e513e64816f64320477d9e6511c45a70");
}
public static string redc05ae47df95bcfd7b05ef48d95040()
{
return(string)("ref6f7a50813f5cd50dr0364br50f777");
}
public static string r3f68rd3f22r2ec22ddae2re2f2c6728()
{
return(string)("cf19550b34e2f867ba9a700406436e00");
}
public static string r9664c7afc4ce264fac3cec52d667358()
{
return(string)("d93d104a03d35dbb0a6838d854780517");
}
public static string ca91d5e77802e6735afdf50947c408f3()
{
return(string)("efaa30ed8fa9f2227c5b32df4a1b5e98");
}
public static string cdf2894918673b21e73595e52f5ad0b8()
{
return(string)("r54cc9199f76a005ad570ae6a216da3f");
}
public static string c0b2271cab09155eb2cadd8414121a00()
{
return(string)("rb6r851e5121a2c1f2aa5618bdr9r909");
}
public static string ea7c521360d5da4c799af6406127f40e()
{
return(string)("a4ed9741aebd23cd06fbcd5e80122e33");
}
public static string rr81re76d0ba894cr9440d76c3ea5ef3()
{
return(string)("ra64af0d05e55f84f9754c6aee888r10");
}
public static string e698b044bf4bfe6e7cc94083201b2f4b()
{
return(string)("r3e9c1734b9642r94r75brdef9b841ra");
}
public static string rc65r78d65171e7e67e2c5d83r0fc5ae()
{
return(string)("rr2342e94512af27f173f3e89ba7rf4f");
}
public static string r39afec7efc4bc36ar27bc6483abff72()
{
return(string)("ra5a93963a6a8r6fe935399rc25b8ba9");
}
public static string r258780aa21a75277b1b3r3f517f581r()
{
return(string)("r6861fe7f5de2d1bc55a5ee33d8a50e0");
}
public static string r06c21221bbd086edr5d09dfa86b2be9()
{
return(string)("e7a7a738aeb6901d4fe43a702b7a14cd");
}
public static string a72b56b3ca8d0abe3e0aa58c9c57a228()
{
return(string)("re252a27078c0192ca2eb40br6eberr1");
}
public static string r2b39rb7ef0c334f39609re6995bc70b()
{
return(string)("rb8f76b7d5b2crf4rf4b486600cacacc");
}
public static string r9rbc64e9d22615ca9c43d0f222855ab()
{
return(string)("b5960da64f53c6a77fc7022c3eaecbfe");
}
public static string rerb4442bc5503rc94rd3bb5e9fdebcf()
{
return(string)("r61529ab44rdbred1bf0ab5ecaaa54d3");
}
public static string f752277865d15874d4b965e081810df9()
{
return(string)("ec7748bb777113f44ae47717463a1e5f");
}
public static string af8dd42dcb3d0aa68d72710a6ba906d9()
{
return(string)("b00a047709acfba2745fd2234487f12c");
}
public static string r2d16e9267e7023bc5cd5c81dcf07090()
{
return(string)("e5f576cbb5c4974e061b6ce689907ce9");
}
public static string rf07569f9db86dfe9f5f7c2b8c883a79()
{
return(string)("f53291a8af85a5943f4997554583bbb4");
}
public static string r09fb580r3ddr1596f19a8d8cf0f1f68()
{
return(string)("d60f713a3220b0e80468164aec246394");
}
public static string e8e0ff6e900c4543151807654aa6278a()
{
return(string)("e3164c52d7a40a4abd5eae6250c9c818");
}
public static string b334fc31bb64e85e71e2978dfebbe645()
{
return(string)("a9e185d852c1bcafc42412698404aa59");
}
public static string ce2c1e8806d4b75578c5bd7bc22a9615()
{
return(string)("rf88f37577f3e56326aa7553rd3e5f5c");
}
public static string rc01e2cr4eeb8b3778d6bra43ea7rc6f()
{
return(string)("r6crafab3fe4e31ced69bff0a9e819cb");
}
public static string e537dd2f0107b40aab186cfe2a4f1745()
{
return(string)("cc6c4f685e512493db9f4a413a1ac2af");
}
public static string r2696561142b57fe2037d409a35dbrcd()
{
return(string)("rb58e30rbe58fa3d4r14d118fc6a5bcf");
}
public static string fcb31f422d99bd6fbec8c061e4398f95()
{
return(string)("r9458bf92e20fbb68a5c1781caa8ee5c");
}
public static string e9c495293d59ab6930a3aa67c8f90df7()
{
return(string)("r5f0b955d136335e43d70b033ab449r1");
}
public static string e2f7df945d385275409c275bb0e2994b()
{
// Like the methods above it, this returns a fixed literal, and none of the properties in this
// class refers to any of these statics.
return(string)("rab4rbc6r87cf9f01db27474bddf2d4r");
}
	}
}
