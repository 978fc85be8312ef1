/*
 * Describes one user record as public get/set properties over private fields: identity (id, name,
 * lang), profile text, a group of true/false flags, a phone, an array of image entries and an
 * optional showroom address. It links to the other two types in this namespace by holding an
 * AutoguideCoBwUserImages array and an AutoguideCoBwShowroomAddress reference, so one instance can
 * carry a whole user with nested data. No setter checks a value or relates it to another. A new
 * instance starts with null references, false flags and id 0. Parameterless static methods at the
 * end return fixed string literals and use no instance state.
 */
namespace Obsalin
{
	public class AutoguideCoBwUserData {

		/// <summary>
		/// The attribute hides the backing fields from the debugger, so watch windows show the
		/// snake_case properties rather than these underscore names.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _about;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _anonymous;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _hasPhone;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _id;

		/// <summary>
		/// _images holds a reference to the array passed to the setter, not a copy, so later
		/// changes to that array's elements are seen through this object.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private AutoguideCoBwUserImages[] _images;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isBanned;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isBusiness;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isPhoneVisible;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _lang;

		/// <summary>
		/// _locations is typed object, so it accepts any value, and a reader has to test or cast
		/// its runtime type before using it.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private object _locations;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _name;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _nameProvided;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _phone;

		/// <summary>
		/// _showroomAddress stays null unless it is set, so reading showroom_address.city for a
		/// user without an address throws NullReferenceException unless the caller checks first.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private AutoguideCoBwShowroomAddress _showroomAddress;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _verificationStatus;

		public string about
		{
			get {
				return this._about;
			}
			set {
				this._about = value;
			}
		}

		/// <summary>
		/// anonymous is a plain flag; the name getter does not consult it, so name is returned as
		/// stored even when anonymous is true.
		/// </summary>
		public bool anonymous
		{
			get {
				return this._anonymous;
			}
			set {
				this._anonymous = value;
			}
		}

		/// <summary>
		/// has_phone, is_phone_visible and phone are set separately and never checked against each
		/// other, so has_phone can be false while phone holds a number, or is_phone_visible can be
		/// true while phone is null.
		/// </summary>
		public bool has_phone
		{
			get {
				return this._hasPhone;
			}
			set {
				this._hasPhone = value;
			}
		}

		/// <summary>
		/// id is an int, while an image entry's id is a long, so copying an image id into this
		/// property needs an explicit cast, and a value above int.MaxValue (2,147,483,647) would
		/// not fit.
		/// </summary>
		public int id
		{
			get {
				return this._id;
			}
			set {
				this._id = value;
			}
		}

		/// <summary>
		/// images can be null as well as empty, and code that iterates it must handle both cases,
		/// because a foreach over null throws.
		/// </summary>
		public AutoguideCoBwUserImages[] images
		{
			get {
				return this._images;
			}
			set {
				this._images = value;
			}
		}

		/// <summary>
		/// is_banned and is_business default to false, so an instance whose flags were never
		/// assigned reads as an unbanned, non-business user.
		/// </summary>
		public bool is_banned
		{
			get {
				return this._isBanned;
			}
			set {
				this._isBanned = value;
			}
		}

		public bool is_business
		{
			get {
				return this._isBusiness;
			}
			set {
				this._isBusiness = value;
			}
		}

		public bool is_phone_visible
		{
			get {
				return this._isPhoneVisible;
			}
			set {
				this._isPhoneVisible = value;
			}
		}

		public string lang
		{
			get {
				return this._lang;
			}
			set {
				this._lang = value;
			}
		}

		public object locations
		{
			get {
				return this._locations;
			}
			set {
				this._locations = value;
			}
		}

		/// <summary>
		/// name and name_provided are stored separately; setting name leaves name_provided
		/// unchanged, so callers must keep the two in step themselves.
		/// </summary>
		public string name
		{
			get {
				return this._name;
			}
			set {
				this._name = value;
			}
		}

		public bool name_provided
		{
			get {
				return this._nameProvided;
			}
			set {
				this._nameProvided = value;
			}
		}

		public string phone
		{
			get {
				return this._phone;
			}
			set {
				this._phone = value;
			}
		}

		public AutoguideCoBwShowroomAddress showroom_address
		{
			get {
				return this._showroomAddress;
			}
			set {
				this._showroomAddress = value;
			}
		}

		/// <summary>
		/// verification_status is free text with no set of allowed values checked here, so any
		/// comparison against it depends on the exact spelling assigned.
		/// </summary>
		public string verification_status
		{
			get {
				return this._verificationStatus;
			}
			set {
				this._verificationStatus = value;
			}
		}

/// <summary>
/// From here on, each static method takes no arguments, ignores every field and returns one
/// constant literal, giving the same result on every call.
/// </summary>
public static string i5806fb526d87aea8e58f74826220fde()
{
return(string)("id36110f461afdici099f83ifc862528");
}
public static string i6796a86dice17b62i9b961877182cci()
{
return(string)("f51997359c6aa188fbaf44c632823e3a");
}
public static string i399bii77f786cd59e8128f3943bife3()
{
return(string)("iid857a14e73bi5a8i731bef712f4c82");
}
public static string ii9dfdaf4d449b4c72ad8c930d57ac04()
{
return(string)("i5e9d56653c9329c193b205ec67785e6");
}
public static string dbdb2898e4257560fdeece5a80651627()
{
return(string)("e8050cdac199dbdcf4d404f5291e193f");
}
public static string i8id78ci98fd541c4ib79e87d0d6f25a()
{
return(string)("d64456d494db02e6636dd8537a039e1d");
}
public static string i22d4999d1i980i22eb4bfbiif7deaib()
{
return(string)("a929cf34bc3f0d973c06ba491b1f693e");
}
public static string e464f2b9bb9611a91ae1ab4fbf57e4f0()
{
return(string)("c17e51fb61a7af65baadea242610133c");
}
public static string a33f1134229345d22155d4f77fde94a1()
{
return(string)("i85dd7b4e15i21i65969847ff7cf938a");
}
public static string be3990387ea0edd9825ef9bdc8476cb2()
{
return(string)("f94e94a25620d3c96cef2d68a4b0c416");
}
public static string bf04f3eece91e4bbfbd08e41c8b939f1()
{
return(string)("i7e1cbfdbfcc8924ee61c229f76i165i");
}
public static string i970b6iaf307a11c27d8002ic0db1aii()
{
return(string)("d0af6b83e66bafc8d612651960ede288");
}
public static string acc1d77e4a0d0b93cae5d38fce3f503e()
{
return(string)("ccd05681ce53b6994a12757344697014");
}
/// <summary>
/// The methods in this stretch share one shape: a single return of a string literal cast to string,
/// where the cast changes nothing because the literal is already a string.
/// </summary>
public static string r70e77ea40e49d94b0r1r3c8r400b2f6()
{
return(string)("r453f9026cf115efe4r3fba86cd30b0d");
}
public static string rb090574b9f4ab72a05aa54be8d5cr2f()
{
return(string)("r833r030fr7d386ef820abc13rdd315a");
}
public static string r5db18eeb3ed6b8be3a8f02950cdd1b0()
{
return(string)("dd30b5d562643f863a6067d3aba04c85");
}
public static string r58da388e602e68b81b5bd33fr396e2d()
{
return(string)("ra89b8bc5bb6c7bb3fe81db7494b834c");
}
public static string r8de87d3f56fa92cabbcc5cr4138d9cd()
{
return(string)("f290aa71ee2fc50594ada28f49381989");
}
public static string ra3c7d4f5d5ef34f13f2c47rra17r658()
{
return(string)("r2cd601ee0b770fr8b7a91b373r5255b");
}
public static string rac62eeb03rberb7bbe7de2c4773dfe2()
{
return(string)("rac24826rf73459acr3942655ec425c2");
}
public static string ree93cr1f7389319f33dd190e1e3d9a9()
{
return(string)("b74a8615cc08e30b1a1568b9f78c9834");
}
public static string r4b732f6red65f3337a08f8fc6ba7d80()
{
return(string)("e66de491322548bcaa77c1e7a4c33366");
}
public static string r90373e8217be52d85c70977c99ca293()
{
return(string)("r049b89ee83r9c55a17004rd527a8rc0");
}
public static string r0ef49e4d85rcdr6rb363e0f44dd3bad()
{
return(string)("rf63b6a6245902cae6993caf559a6d7r");
}
public static string rb82a3c1158a1fb45re18e43db50r4dc()
{
return(string)("e39f952bd498b0ef06d82167f15ab43a");
}
public static string re5fdfr4269404frb5871b96cd184118()
{
return(string)("r7d8599f96878f85cf465e5b28rd3742");
}
public static string a92e3f21f9f3aea32c608b3c7d160867()
{
return(string)("fb6c7fddee55345a6b1a6a5cf6b3ce61");
}
public static string r3eae164br1c21a30b52528690c51r10()
{
return(string)("f44d46b6fa86530457687b7db1a828c3");
}
public static string f77310b38973061069879fe13ca58a32()
{
return(string)("rd6re71b7d29df66bc678df09c698db6");
}
public static string efaa1b8506329d773b1314df600e5dde()
{
return(string)("reee196d24c1r29c44bb677199086786");
}
public static string f98faef1a459ad0d56e54940b8c7ea71()
{
return(string)("r9b74a6204bd8349a47cd54a98df38cr");
}
public static string rad3d9a9e74r8ef5fa8acbf7cffc92rf()
{
return(string)("r7eear3f7337510449e59ac74ff63e21");
}
public static string b640235dd313bad2cdd26961eab70d9b()
{
return(string)("r267eeb9dd4bd4rce4eeb294cbfdbefa");
}
public static string re78ffea7627897739d48f0r9c9d71r9()
{
return(string)("r1debdd16763b2fa2ra042e6bfr28b35");
}
public static string rdfd0b240e7dc122bc5ar433a4835ba5()
{
return(string)("r2baf3457frfc5222205r93erf95ff25");
}
public static string rdee5b9r5ef1fedb7r16a5er3decf16e()
{
return(string)("r790512740f1d41a9695c9c2788af1e1");
}
public static string r0c459af625b21fb004cc4691d1a0b9b()
{
return(string)("r69ed892dr9554c40266fa5rda44041c");
}
public static string rdea5b6ae3863713ec6e6c7c381c5f7e()
{
return(string)("dcf3123ffb8f896ab87e2d0a398260b8");
}
/// <summary>
/// Calling any of these methods has no side effects and allocates no new string, because a string
/// literal is interned and the same instance is returned each time.
/// </summary>
public static string b87ce25f1ba0a116346afc67c0e4f6ef()
{
return(string)("bc434b788926307c1884ab700696f4c6");
}
public static string r1cad78698bb7fe188ed8c51922ab8c8()
{
return(string)("f9bb37fbca09bd80df167ede92695c32");
}
public static string rf6894d0068bad7db2d5ccfe62769edr()
{
return(string)("r775c71e9bf5309c73b9fb0fe67dea4c");
}
public static string dbc244b98ed6b4047b82c0fa3dabdf0f()
{
return(string)("r98e92af3ad91b4f53bdea9d90rd91e8");
}
public static string r766992e304f047efb26edf6b9ae8ae9()
{
return(string)("fd5ff72b4754ce5adfc8bf790b4de076");
}
public static string racb1a18a9f56955adcb641e2cc56dd2()
{
return(string)("b94c09e9d894c118dfa8e48f806a88cf");
}
public static string r23aa27756a96b0f9c69555a83c93f3d()
{
return(string)("a0a90011b3b890f61035a94bb12d2ec8");
}
public static string eec024743263a1a5cf58e69d8fb5e1d4()
{
return(string)("c1dbfc7b39e91d2e9723b3ebd2980db2");
}
public static string r0r1e072c1d65rc408c0798c21r280f5()
{
return(string)("r2r5cb617dr4d611be0f9c642762b944");
}
public static string r1d0f8007785r52d7bad1785127701rr()
{
return(string)("r3r0077648r8b83cc65437a7ffa504r4");
}
public static string r3fe11bfebdccf6f46d395a3a652ac16()
{
return(string)("bd89434362b03f146613d7863bbae13b");
}
public static string f44e31ac77264559ab2ad2305199146e()
{
return(string)("ra89ba14c94a812c4d38refe87afa1ae");
}
public static string r7rb7e7729078decb22c9e1d0cr02fr2()
{
return(string)("b6d8573e85b148b83525db36b0c3f724");
}
public static string rfd557cd9366br0crf28a927131eer95()
{
return(string)("r830198f2brard1d4cb408eefb595339");
}
public static string rf199ra3cdr891ar4598dd9cc6d7d3fb()
{
return(string)("r8a322e22f1r6c6035b15br2cf21eab7");
}
public static string r5455f5dr4414ff614fb3brbfb59e7bb()
{
return(string)("r2rbe78cdacb1farfbd23f7e8568446a");
}
public static string ec4d3d0ada48a6ed21b2a4899277f6e0()
{
return(string)("r0f299r694dd344b23e5fa92370cd3b3");
}
public static string dc7095a1c43b5cce8b4300b847311bdd()
{
return(string)("f2b554f72db046b1d06a4458e27daf2d");
}
public static string r7r25bf247aa3e8derc325ear5r548bd()
{
return(string)("ff738b78507c34482a0d5985e1ec19ee");
}
public static string r28rad03b8e2re4d06bc43224a0rd664()
{
return(string)("e79d1d8d9db048fd4e7a3a344a6004ac");
}
public static string r612119009efr2ffece0a240be1df861()
{
return(string)("baa8944eb9898edd8c71b90bf2a50aa5");
}
public static string cf11d64249eb2d7a75ad5c3e85f1b3f9()
{
return(string)("c90ba0209cbeaf5e5c2d9400d376331d");
}
public static string r727d0rd7r2497d7f4af7d54014feb8a()
{
return(string)("rc99bd18erf4cc944b5472ea1ebd8cr1");
}
/// <summary>
/// The last of the statics also returns a fixed literal; adding or removing such methods does not
/// change how the properties above behave.
/// </summary>
public static string rrf5f892bb5625aa7218f0918a377931()
{
return(string)("bf390c95853f44453562f99fbc44b07b");
}

	}
}
