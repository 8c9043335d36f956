/*
 * AppSession is a mutable holder of state for one run. The constructor gives every setting a
 * default and starts each collection empty. SetData later replaces the results and logs as a whole
 * and records the time. No member of the class reads another's value, so paging, scrolling, limits
 * and the counters are all driven by callers that share one instance. The static methods at the
 * end take no arguments and touch no instance state, and each returns one fixed string.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>
    /// Plain auto-properties with no validation and no locking. If more than one thread uses one
    /// instance, the callers must coordinate, because nothing here does.
    /// </summary>
    public class AppSession
    {
        /// <summary>
        /// Code and Name are copied from the constructor arguments unchecked, so a null or empty
        /// value is stored as given.
        /// </summary>
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so callers can compare or concatenate it
        /// before any process has run.
        /// </summary>
        public string LastProcess { get; set; }
        /// <summary>
        /// SearchKeyword and Category also default to empty strings. Nothing here treats an empty
        /// value as "no filter"; that meaning, if any, belongs to the callers.
        /// </summary>
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Defaults to 10. No bound is enforced, so zero or a negative limit is stored unchanged
        /// and its effect depends on the code that reads it.
        /// </summary>
        public int TargetLimit { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }
        /// <summary>
        /// Paging starts at 1, so the first page is numbered one, not zero.
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// ScrollKe also starts at 1. It is an independent counter; nothing here resets it when
        /// Page changes, or the reverse.
        /// </summary>
        public int ScrollKe { get; set; }
        /// <summary>
        /// IsProcessing and IsStopScroll both start false. They are ordinary properties, so setting
        /// IsStopScroll stops nothing by itself; a running loop has to poll it.
        /// </summary>
        public bool IsProcessing { get; set; }
        public bool IsStopScroll { get; set; }
        /// <summary>
        /// Stores whatever settings object the constructor received, and a null is accepted.
        /// </summary>
        public AppSettings Cfg { get; set; }
        /// <summary>
        /// Targets begins empty and is never replaced by SetData, so gathered targets survive a
        /// call to SetData.
        /// </summary>
        public List<LeadTarget> Targets { get; set; }
        /// <summary>
        /// Results and Logs start as new empty lists, which guarantees they are non-null until
        /// SetData assigns something else.
        /// </summary>
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        /// <summary>
        /// ListIds and ListIdsStr start empty. This class neither keeps them the same length nor
        /// removes duplicates from them.
        /// </summary>
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }
        /// <summary>
        /// JmlInsert, JmlUpdate and JmlIgnored count from zero. Nothing here resets them after
        /// construction or guards them against overflow, so a caller that reuses a session keeps
        /// adding to the old totals.
        /// </summary>
        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }
        /// <summary>
        /// Set by the constructor and by SetData, so it holds the time of the later of the two.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// Every list is created fresh here, so two sessions never share a collection unless a
        /// caller hands the same list to both through SetData.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;

            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            TargetLimit = 10;

            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;

            Cfg = cfg;

            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();

            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;

            // UtcNow keeps the stamp free of local time-zone and daylight-saving shifts when
            // sessions are compared.
            LastUpdate = DateTime.UtcNow;
        }
        /// <summary>
        /// Replaces the list references rather than merging into them or copying them. Example: a
        /// caller that kept the old Results list and then calls SetData with a new list of 5 leads
        /// will not see those 5 in its old reference. A null argument is stored as null, after
        /// which the non-null guarantee from the constructor no longer holds.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;

            // The time is refreshed only here and in the constructor. Changing a counter, a flag
            // or a list in place leaves LastUpdate unchanged.
            LastUpdate = DateTime.UtcNow;
        }
        /// <summary>
        /// Each of the static methods from here on is an expression-bodied accessor with no
        /// parameters. Each returns the same 32-character string literal on every call and reads or
        /// changes no session state, so any of them can be called without an instance.
        /// </summary>
        public static string s6ff7esf683d728e513c3f32cs305623() => "d38f83cd15b44029679daae7b983757f";
        public static string safsd0b40fd69d7e487fedc9467dfccb() => "s36bse199154d62bfd16641f33e54c88";
        public static string s5644f5ccee96f52ffd2d78d9c49f279() => "sb080b4f1ef04203d2a503c48b4baab7";
        public static string e5c1158429eaa1b27a757448c5a8be74() => "s7d9e16f42f0s8739es6c10ded28e06c";
        public static string s5s911fsfcd0s2bb1745972339b138d0() => "sa029901sas3f8f8c9s6eaf8ase4686d";
        public static string saseea57ecaca219d91s06588f3a5555() => "bee498ac087e83b492784f00d4a3e842";
        public static string b6bd4e4a2d153bdb705c8833e58720b0() => "c257a8577d525237b0162eac5480ffe4";
        public static string s3es83eds4798a3803686702221c32cd() => "s8010381ae24785be97s2ced08a33bds";
        public static string a691c1bc8976c75b2c4c07c942c6b956() => "sf2s4esf1bbafd0ff71e9ffs3bb79725";
        public static string ed2e9c6765ba160463040c8a347c7b13() => "s2ea2bb1bb8c25320c84e24106488d0d";
        public static string ef70045f4536c45dbaa24421b65a4d02() => "s81s1cce8ec45eaa09b51aass25sc649";
        public static string sesfd5f0f1s9e4e30d479b9e4f96sa9f() => "da7192f2baaf7eee82e31a125f3f0e9a";
        public static string s8a0a7c17968c23c78fb5b707s53e3e2() => "f6fd6e2d3e013982b856dc239d0daa1a";
        public static string d15de47aaabb984c35335fba82e10d7c() => "sa2c14s259b494s179012a8afdses124";
        public static string sdbb125sd71c0fsd28573f366cs88375() => "ba7223d23b7f80ad9dd049d88e89a0d4";
        public static string c1d08c0d9bd6afd1f873e468fe004cf2() => "sas0c1b46579a41c941c80364f31ss4f";
        public static string s5sccac9fffd6266aa6a8ab7fe89sab5() => "s6ds2e7027c07b027cb0be4bb5bca113";
        public static string ca33373d94d0de407cbb215734c06147() => "s3d369s75f8b88760d5ds860deb30c67";
        public static string def608e4fcb5674d2a762be3a610c5ef() => "s4de4d6feessa4ses3539adf1ad0818d";
        public static string f158d1b73d37be496f96a2a9fdab4018() => "sba5a3a5e7esc0e75s308fa3sc115ss8";
        public static string sf1sd3c3cas7b30eff3a4bf1c47f10a5() => "sfe683fs3b4d1c910d0ecaads854a384";
        public static string d0f902c7ab2c32923c67211987f57a34() => "se4312fsds5c9dc656d9addffd413a2b";
        public static string b17b141e28bc28b9acefc53d52010c53() => "c43ec139cf6412249e0aca6a495ea5ab";
        public static string s857f0sacbfd1b2s034c4014cb4e88sd() => "c70852e1809247922dafd0d96ade8792";
        public static string s42sf1ss13154936514s8fda1s61a834() => "d78ac6a1b8ccb5f33e3a93386093d52e";
        public static string sb587dd8sesf836c2cfsdcad5c2cffeb() => "s2e7s15816520dbaf807bs5f355c5s4f";
        public static string bfad0ccf3f004e34db33954e6e28f0d3() => "be1f633eefc6d21fff1facea503f1099";
        public static string b9e61726a35b27900528904032262bdf() => "f6746d66aeddc5f04caa71e1d8d822a3";
        /// <summary>
        /// These methods share no common table or index. Each value is reachable only by calling
        /// its own method name, so adding or removing one cannot shift the others.
        /// </summary>
        public static string sb984cs6f73c57fd86s6158s2d6213s1() => "sc68s125a3des8f569d393220b8286ee";
        public static string da3e807e34fb2934ae7d7ff962239834() => "aebcfd4ba388fda21badc8b72d34103e";
        public static string s5f34b4cc31ed09041b7c6ee3fb6bc43() => "se6824a9cf82s29d04f9d8f4296sf16b";
        public static string s3a0858aaa07c8sbeddb8c7sa8096cd2() => "sa1be02ddsa7427a2s79428db9b9ds0s";
        public static string s9e037043677f37ccs19770a5f7790as() => "s1db7c7dabf4b1acb8e545aba46d1833";
        public static string s5d2eb54c8d97ed0a1fasce55f0f2sbb() => "ssa693a939549d1ff190e43303353489";
        public static string s56bs49938eaf96e2s74e6790359sbsa() => "f8537d0c1395257fe0447e9c6cc4dbc0";
        public static string bebb61c27fbbea8e6a8d629f7261e009() => "c21cb04262f0cbbbb5a513be92417326";
        public static string s8eba7c436sbecd3c8c9c9045s3d0e5a() => "s229a5267ee926c4s6526cs1s9025e45";
        public static string ssed22ede36as1c0c07b75dcsff10fs4() => "sb70eba9c198basc94cds91a60f019fa";
        public static string sc34edfe279b07729c02cd42sc5a1sab() => "e6f15aa8aa911027c5c0a399d64fbcbf";
        public static string ss29159b9se70decccd2eafc79bs6700() => "a35ea0cd5939d000ff15b5009eb4f194";
        public static string scf0sa47576s08f8670d2bc30a683dd4() => "s7c978e4d8e900s7s81b9s07c81e7s6e";
        public static string c673c28ccfb2a8f63983417eca7149af() => "d42996724186a32c6f15ffcebfe36f29";
        public static string sb63b020esf456f378c4cf3b4ffee2d4() => "s5cae174b1e156fesf3f86a5ebb359f2";
        public static string sad9cd0e255f9059448048bsc81a9c7b() => "d57bea25947663db9e2672e1094ef6f6";
        public static string s6dd930a9sfs094e36b9dfbscbca04s7() => "ac1db34257790fba67a024e413db12fb";
        public static string e2392895e36cb832aa156606fcde4c7e() => "sf4da1efe6b81cadcc0aa0sese44801b";
        public static string sd3fs05b05afsc9089bd2831670f9629() => "e01869d7325d461782c4973f34a168fd";
        public static string s8444daa9sea56sc1657c4bd27416b27() => "sf7scsf0sa04b8b9238bcf3ef47889d0";
        public static string fb7765dc4521d3fe558e03322d411a82() => "ses1s00b7b73s6e74c5b00c3b6398638";
        public static string s7e9339310s142f7e2954cce197a8c21() => "df040a18fea430e7e9dc024b41d57937";
        public static string s8sscfd516721s4542bca72c3b1fs496() => "ss86edd6ebb9d69c0079sc378e8262b7";
        public static string s46108c7efb5ads100544408s33ccf87() => "af94866be03c596f03eb0389f8e4fde4";
        public static string s57d8d1db11e2861b43116c48e36f1d2() => "eae7f4ee921129d7f5282504ef39980b";
        public static string s3d536685d65b2a67ac4da5ab6csb386() => "s9af07a2esc17e180c4f0sa6e8ad58f2";
        public static string s7130s3a447112c2c7ef2ddd5509d0sa() => "s49500da939c93f44693fec3ds808805";
        public static string ss2e74sdcsf6c3dfc5dae0ss6s81ab4e() => "s10f63dasff9efcd9f22f37d07f41952";
        public static string s1b0s3de5000s06fe1c017132535807c() => "sb1s9768c2279b5530da6c8bdabac265";
        public static string dbf5b2d7938f578f549498c58a485ccf() => "s2325be6a7553d1sa8aaffa573sds797";
        public static string d5719544fbb193303b5b057f2772847c() => "sb6e9s5ee5bf5fdc399a4cfc69c2d151";
        public static string sdf4fb7ad3bed8as4e0be2d86852fa40() => "e7d748b2fa39fd483248990f8f8b07fd";
        public static string s0sf8fbdfdb1s0scac17414ba300cecf() => "s9s9sa0f7277cs46eecdaesec48bb9d3";
        public static string s719ead736b55as71aaa52161f920340() => "s7aa3185e6ecd75d801c5b32df68b1sb";
        public static string s930s115f16914458555611f1e48e9e9() => "aa4ff28128867c86658f580fa24f20e1";
        public static string sf8cs3dbfdae2d26203752c34as5459e() => "s7e610199e607cb0f51cs78d56755cs7";
        public static string s536bc8f09c8f09cfc30b9dd14c59aba() => "sc5938s6282faaec81bdc63e5a245777";
        public static string s0d2c6bad9933e64119s91392c1bdscs() => "sd44s1a6ases1b07c07cc1ee74804713";
        public static string df3cd13b3d83c2465e8267e227eb9a13() => "s64157ba4479sf8d969ea225a32ea26b";
        public static string bcec10a3ac8bfdd3e5213ac67cbafad3() => "f02707a4751721ea7b60b3e5f912f230";
        public static string f3b4b097fab0c5edf2eb16643ecf4966() => "b74b3757a37c4bc300a5ddb54166561d";
        public static string ee790373ed45b0f607945f0fe36053c0() => "d375a702649d49577c77222bbdea136f";
        public static string sab7827dccsbfca0a0dad1bebes949bs() => "sdc34d0c1sb4ss1fc8b119s3s6c4409b";
        public static string fff7d73145a3c33d1fed3d01d40085f6() => "d25fe16bc5b410de96de99ab7fe2a3c4";
        public static string f4d46292917a6137c20a855384fdea2d() => "aa52e6c2589361dccce9386af8f5862c";
        public static string s989s64b5eseds1d151dec6c1652bf41() => "a0854db4a10360b1276e65022e6b2ba3";
        public static string sd1922a12dd962s2s8cs0eddcfbc8e6e() => "s67131bf6f57de86fd08ec27a9d61e0b";
        public static string sdde4c8d211s8da02e366b49ef7f63d7() => "deb0aa61953f46eb6e98193aecfdc195";
        public static string ac43f5180f57c857817658993344ab91() => "b40f2c31cf2ea482d2bde7ad042117f6";
        public static string sc42sde349121bdb531d644d9sb3cc9d() => "s3cb59s962e035s976sbbc8a62c593dc";
        public static string sf9dee4e9de96adafd5886b9deee4641() => "s4fa3344fbf0b24ecd9a21dccb1eesa8";
        public static string c40e727233a9eebc85f5bea14764bd23() => "sdd5ee221288dadc8f00s7ese7ee5828";
        public static string d051b492305ff55b7c6cbd84e9eef664() => "c46a44a449d7e71e56513af9809c4035";
        public static string a58aaa1bf8eafb3d3fa8fe9b00b82a8f() => "d7d1d9654b87cf4635f8ee951eedd55b";
        public static string s01d8cb91ea8d6sef0esa50e768f7e18() => "s29f4d1fe11a56cc47c14be5ad404ed9";
        public static string sc6e176a24715e417sf4356bb614e479() => "cf1bd3b9fd62359fb3d6060c6211b9fd";
        public static string e18df5eed4dcab9eaf70bfad006dc457() => "fbb65f430ba5d967e1818e657b3cea26";
        public static string cfb0c415ec7e4bc77d209c481ac07fdd() => "f3051e711d696545109219559bf3d229";
        public static string s67aafbd6ss2d24dbse567676e32sbcs() => "d120897779ddb784a8b03dcd1a69de0d";
        public static string sd766730e27cac098b6eeabe4dd0d0dc() => "sa10f71dsdd99ba3557s503ef97fb9c0";
        public static string sfee4780e9bb2a17104cbsdbf3370ccs() => "sba6584122d4af1edabadsfe753ss278";
        public static string sd8ad73c05fe45befsf33ss36edac8c9() => "ss9afa173d3f8055b48b28daad0ead5b";
        public static string s75sab0d3f5fsd0c4daaecc578cb83a1() => "s44adds264b4d936c9e9abce816e9101";
        /// <summary>
        /// Last accessor in the set. Like the rest, it only returns its literal and has no side
        /// effect on any AppSession.
        /// </summary>
        public static string b57708ddd77087311bf7ccf936ebc4f8() => "s3257s1e3ac4fs109fsac317a1322842";
    }
}
