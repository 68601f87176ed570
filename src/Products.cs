using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using MiniJSON;
/// <summary>
/// Static catalog shared by the whole game. Every member is static, so the values below are
/// process-wide and last for the whole run. The XP and price fields are mutable so that
/// ParseProductDetails can overwrite some of them from the downloaded settings. Until that runs,
/// the initializers here are the values in effect.
/// </summary>
public static class Products
    {

	/// <summary>
	/// Default price and XP of the main beverage. Only mainBeverageXP, AppetizerXP,
	/// SideBeverage1_XP, SideBeverage2_XP, SpecialItem1_XP and SpecialItem2_XP are ever reassigned
	/// in this file. Every other XP and price keeps its initializer unless other code sets it.
	/// </summary>
	public static int mainBeverageBasePrice = 5;
	public static int mainBeverageXP = 2;

	public static int SideBeverage1_BasePrice = 5;
	public static int SideBeverage1_XP = 2;

	public static int SideBeverage2_BasePrice = 5;
	public static int SideBeverage2_XP = 2;

	/// <summary>
	/// The special items get XP fields here, but their prices are the constants SpecialItem1_Price
	/// and SpecialItem2_Price further down. Those prices are const, so settings can never change
	/// them.
	/// </summary>
	public static int SpecialItem1_XP = 5;
	public static int SpecialItem2_XP = 5;


	public static int AppetizerBasePrice = 5;
	public static int AppetizerXP = 2;

	//city2
	public static int PeachIcedTeaBasePrice = 6;
	public static int PeachIcedTeaXP = 3;

	public static int ChickenWingsBasePrice = 7;
	public static int ChickenWingsXP = 3;

	public static int ChocolateTruffleBasePrice = 25;
	public static int ChocolateTruffleXP = 6;


	public static int smoothieXP = 4;
	public static int cornXP = 4;
	public static int churrosXP = 7;

	public static int waffleXP = 7;
	public static int donutXP = 7;


	public static int smoothieBasePrice = 4;
	public static int cornBasePrice = 4;
	public static int churrosBasePrice = 7;

	public static int donutBasePrice = 10;
	public static int hotChocolateBasePrice = 6;
	public static int hotChocolateXP = 4;
	//city5

	public static int sandwichColaBasePrice = 8;
	public static int sandwichColaXP = 7;
	public static int sandwichSoupBasePrice = 9;
	public static int sandwichSoupXP = 6;

	public static int sandwichCookiesBasePrice = 9;
	public static int sandwichCookiesXP = 23;
	//city6
	public static int asianGreenTeaBasePrice = 9;

	public static int asianGreenTeaXP = 10;
	public static int asianDumplingBasePrice = 11;
	public static int asianDumplingXP = 10;
	public static int asianPuddingBasePrice = 35;
	public static int asianPuddingXP = 31;
	//city7
	public static int bbqMiniKeyLimePieBasePrice = 60;
	public static int bbqMiniKeyLimePieXP = 8;
	public static int bbqcapXP = 3;
	public static int bbqLollipopXP = 3;
	public static int bbqcottonCandyXP = 3;
	public static int bbqMugXP = 3;

	//city8
	public static int breakfastPancakeXP = 5;
	public static int breakfastDanishPastryXP = 25;
	public static int breakfastOrangeJuiceXP = 6;

	//city9


	public static int waffleRedvelvetChocolateXP = 11;

	public static int waffletCupCakeXP = 38;
	public static int waffletValinal_MilkShakeXP = 10;
	public static int waffletChocolate_MilkShakeXP = 10;
	//city10
	public static int spearmintSmoothieXP = 19;
	public static int roseSmoothieXP = 20;
	public static int forestBerrySmoothieXP = 23;

	public static int cakepopXP = 8;


	public static int BaloonXP = 15;
	public static int CupsXP = 17;
	public static int LolipopXP = 19;
	public static int PopcornXP = 20;
	public static int PretzelXP = 25;
	public static int FortuneCookiesXP = 20;
	//city12
	public static int CrumpetXP = 25;
	public static int CiderXP = 22;
	public static int CherrytratXp = 32;
	public static int SchorleXP = 20;
	public static int CocolateFondueXP = 20;
	public static int BlackForestXp = 50;
	//city14
	public static int cucumberFrescaXP = 15;
	public static int pineappleFrescaXP = 15;
	public static int tamarindFrescaXP = 16;
	public static int watermelonFrescaXP = 16;
	public static int tresLechesCakeXP = 20;
	public static int Space_neutronZingXP = 4;
	public static int Space_spaceKababXP = 4;
	public static int Space_tessaractChurrosXP = 7;

	public static int Space_neutronZingBasePrice = 4;
	public static int Space_spaceKababBasePrice = 4;
	public static int Space_tessaractChurrosBasePrice = 7;

	//city16
	public static int Ramen_Mochi_BasePrice=60;
	public static int Ramen_Mochi_XP = 8;
	public static int Ramen_JapaneseFan_XP = 3;
	public static int Ramen_ChocolateStick_XP = 3;
	public static int Ramen_KawaiiPlushies_XP = 3;
	public static int Ramen_KitsuneMask_XP = 3;

	public static int Taco_Flan_XP = 50;
	public static int Taco_Flan_BasePrice = 60;

	/// <summary>
	/// From here on, each constant is an item identifier in one shared integer space starting at 0.
	/// Each city's block opens with its CityN_FirstItem (or City_N_First_Product) value. It runs up
	/// to one below the next city's first value. Two identifiers sharing a value would make those
	/// items indistinguishable wherever the number is compared, so a new item needs a value not yet
	/// used.
	/// </summary>
	public const int ITEM_1 = 0;
    public const int ITEM_2 = 1;
    public const int ITEM_3 = 2;
    public const int ITEM_4 = 3;
    public const int MainBeverage = 4;
    public const int WhitePasta_Item = 5;
    public const int WhitePastaBasil_Item = 6;
    public const int Appetizer = 7;

    public const int SideBeverage1 = 8;
    public const int SideBeverage2 = 9;
    public const int SpecialItem1 = 10;
    public const int SpecialItem2 = 11;
    /// <summary>
    /// These two are prices, not identifiers. Their value 10 happens to equal the identifier
    /// SpecialItem1, so the two groups must not be mixed up.
    /// </summary>
    public const int SpecialItem1_Price = 10;
    public const int SpecialItem2_Price = 10;
    //CITY2
    public const int City2_FirstItem = 12;
    public const int RC = 12;
    public const int RCO = 13;
    public const int RCP = 14;
    public const int RCJa = 15;
    public const int RCOJa = 16;
    public const int RCPJa = 26;
    public const int RCOP = 27;
    public const int RCOPJa = 28;
    public const int SC = 17;
    public const int SCP = 18;
    public const int SCO = 29;
    public const int SCJa = 30;
    public const int SCOJa = 31;
    public const int SCPJa = 32;
    public const int SCOP = 33;
    public const int SCOPJa = 34;
    public const int TC = 19;
    public const int TCO = 20;
    public const int TCP = 21;
    public const int TCJa = 22;
    public const int TCOJa = 35;
    public const int TCPJa = 36;
    public const int TCOP = 37;
    public const int TCOPJa = 38;
    public const int PeachIcedTea = 23;
    public const int ChickenWings = 24;
    public const int ChocolateTruffle = 25;
    //CITY3
    public const int City3_FirstItem = 39;
    public const int Q = 39;
    public const int QSc = 40;
    public const int QS = 41;
    public const int QR = 42;
    public const int QScS = 43;
    public const int QScR = 44;
    public const int QSR = 45;
    public const int QScSR = 46;
    public const int Cs = 47;
    public const int CsSc = 48;
    public const int CsS = 49;
    public const int CsR = 50;
    public const int CsScS = 51;
    public const int CsScR = 52;
    public const int CsSR = 53;
    public const int CsScSR = 54;
    public const int Cc = 55;
    public const int CcSc = 56;
    public const int CcS = 57;
    public const int CcR = 58;
    public const int CcScS = 59;
    public const int CcScR = 60;
    public const int CcSR = 61;
    public const int CcScSR = 62;

    public const int strawberrySmoothie = 63;
    public const int corn = 64;
    public const int churros = 65;

    //CITY4
    public const int City4_FirstItem = 66;
    public const int SBc = 66;
    public const int SBcG = 67;
    public const int SBcSt = 68;
    public const int SBcP = 69;
    public const int SBcCh = 70;
    public const int SBcK = 71;
    public const int SBcGSt = 72;
    public const int SBcGK = 73;
    public const int SBcGP = 74;
    public const int SBcGCh = 75;
    public const int SBcStK = 76;
    public const int SBcStP = 77;
    public const int SBcStCh = 78;
    public const int SBcPK = 79;
    public const int SBcChK = 80;
    public const int SBcPCh = 81;
    public const int SBcGStK = 82;
    public const int SBcGStP = 83;
    public const int SBcGStCh = 84;
    public const int SBcGPK = 85;
    public const int SBcGChK = 86;
    public const int SBcGPCh = 87;
    public const int SBcStPK = 88;
    public const int SBcStChK = 89;
    public const int SBcStPCh = 90;
    public const int SBcPChK = 91;
    public const int SBcGStChK = 92;
    public const int SBcGStPK = 93;
    public const int SBcGStPCh = 94;
    public const int SBcGPChK = 95;
    public const int SBcStPChK = 96;
    public const int SBcGStPChK = 97;

    public const int RBc = 98;
    public const int RBcG = 99;
    public const int RBcSt = 100;
    public const int RBcP = 101;
    public const int RBcCh = 102;
    public const int RBcK = 103;
    public const int RBcGSt = 104;
    public const int RBcGK = 105;
    public const int RBcGP = 106;
    public const int RBcGCh = 107;
    public const int RBcStK = 108;
    public const int RBcStP = 109;
    public const int RBcStCh = 110;
    public const int RBcPK = 111;
    public const int RBcChK = 112;
    public const int RBcPCh = 113;
    public const int RBcGStK = 114;
    public const int RBcGStP = 115;
    public const int RBcGStCh = 116;
    public const int RBcGPK = 117;
    public const int RBcGChK = 118;
    public const int RBcGPCh = 119;
    public const int RBcStPK = 120;
    public const int RBcStChK = 121;
    public const int RBcStPCh = 122;
    public const int RBcPChK = 123;
    public const int RBcGStChK = 124;
    public const int RBcGStPK = 125;
    public const int RBcGStPCh = 126;
    public const int RBcGPChK = 127;
    public const int RBcStPChK = 128;
    public const int RBcGStPChK = 129;
    public const int HotChocolate = 130;

    public const int Waffle = 131;
    public const int Donut = 132;
    //CITY5
    public const int City5_FirstItem = 133;
    public const int BC = 133;
    public const int BT = 134;
    public const int BH = 135;

    public const int BCO = 136;
    public const int BCT = 137;
    public const int BCH = 138;
    public const int BCL = 139;
    public const int BCA = 140;
    public const int BHO = 141;
    public const int BHT = 142;
    public const int BHA = 143;
    public const int BHL = 144;
    public const int BTO = 145;
    public const int BTA = 146;
    public const int BTL = 147;
    public const int BCHT = 148;
    public const int BCHA = 149;
    public const int BCHO = 150;
    public const int BCHL = 151;
    public const int BCAO = 152;
    public const int BCAL = 153;
    public const int BCOL = 154;
    public const int BCTA = 155;
    public const int BCTO = 156;
    public const int BCTL = 157;
    public const int BTAO = 158;
    public const int BTAL = 159;
    public const int BTOL = 160;
    public const int BHTA = 161;
    public const int BHTO = 162;
    public const int BHTL = 163;
    public const int BHAO = 164;
    public const int BHAL = 165;
    public const int BHOL = 166;

    public const int BCAOL = 167;
    public const int BTAOL = 168;
    public const int BHAOL = 169;
    public const int BCHTA = 170;
    public const int BCHTO = 171;
    public const int BCHTL = 172;
    public const int BCTAO = 173;
    public const int BCTAL = 174;
    public const int BCTOL = 175;
    public const int BCHAO = 176;
    public const int BCHAL = 177;
    public const int BCHOL = 178;
    public const int BCTAOL = 179;
    public const int BCHTAO = 180;
    public const int BCHTAL = 181;
    public const int BCHTOL = 182;
    public const int BHTAOL = 183;
    public const int BCHAOL = 184;
    public const int BCHTAOL = 185;

    public const int Cola = 186;
    public const int Soup = 187;
    public const int Cookies = 188;

    //CITY6
    public const int City6_FirstItem = 189;
    public const int T = 189;
    public const int F = 190;
    public const int S = 191;
    public const int TN = 192;
    public const int TB = 193;
    public const int TSg = 194;
    public const int FN = 195;
    public const int FB = 196;
    public const int FSg = 197;
    public const int SN = 198;
    public const int SB = 199;
    public const int SSg = 200;
    public const int TSgN = 201;
    public const int TBN = 202;
    public const int TBSg = 203;
    public const int FSgN = 204;
    public const int FBN = 205;
    public const int FBSg = 206;
    public const int SSgN = 207;
    public const int SBN = 208;
    public const int SBSg = 209;
    public const int TBSgN = 210;
    public const int FBSgN = 211;
    public const int SBSgN = 212;

    public const int GreanTea = 213;
    public const int Dumpling = 214;
    public const int Pudding = 215;

    //CITY7
    public const int City7_FirstItem = 216;
    public const int Pc = 216;
    public const int Mp = 217;
    public const int Hp = 218;
    public const int Cd = 219;
    public const int Rb = 220;
    public const int Mc = 221;
    public const int PcGc = 222;
    public const int PcGz = 223;
    public const int PcB = 224;
    public const int MpHp = 225;
    public const int MpBb = 226;
    public const int MpB = 227;
    public const int HpBb = 228;
    public const int HpB = 229;
    public const int BBb = 230;
    public const int CdGz = 231;
    public const int RbMc = 232;
    public const int PcGzB = 233;
    public const int PcGcB = 234;
    public const int MpHpBb = 235;
    public const int MpHpB = 236;
    public const int MpBbB = 237;
    public const int HpBbB = 238;
    public const int MpHpBbB = 239;
    public const int MiniKeyLimePie = 240;
    public const int Lollipop = 241;
    public const int Mugs = 242;
    public const int CottonCandy = 243;
    public const int Caps = 244;

    //CITY8
    public const int City_8_First_Product = 245;
    public const int E = 245;
    public const int B = 246;
    public const int Ss = 247;
    public const int Orangejuice = 248;
    public const int PanCake= 249;
    public const int EFt = 250;
    public const int ETt = 251;
    public const int EBn = 252;
    public const int EFtTt = 253;
    public const int EFtBn = 254;
    public const int EBnTt = 255;
    public const int EFtTtBn = 256;
    public const int BFt = 257;
    public const int BTt = 258;
    public const int BBn = 259;
    public const int BFtTt = 260;
    public const int BFtBn = 261;
    public const int BBnTt = 262;
    public const int BFtTtBn = 263;
    public const int SsFt = 264;
    public const int SsTt = 265;
    public const int SsBn = 266;
    public const int SsFtTt = 267;
    public const int SsFtBn = 268;
    public const int SsBnTt = 269;
    public const int SsftTtBn = 270;
    public const int DanishPastry = 271;

    //CITY9
    public const int City_9_First_Product = 272;
    public const int WChs = 272;
    public const int WChsB = 273;
    public const int WChsStr = 274;
    public const int WChsBb = 275;
    public const int WChsBStr = 276;
    public const int WChsBBb = 277;
    public const int WChsStrBb = 278;
    public const int WChsBStrBb = 279;
    public const int WBs = 280;
    public const int WBsB = 281;
    public const int WBsStr = 282;
    public const int WBsBb = 283;
    public const int WBsBStr = 284;
    public const int WBsBBb = 285;
    public const int WBsStrBb = 286;
    public const int WBsBStrBb = 287;
    public const int WMs = 288;
    public const int WMsB = 289;
    public const int WMsStr = 290;
    public const int WMsBb = 291;
    public const int WMsBStr = 292;
    public const int WMsBBb = 293;
    public const int WMsStrBb = 294;
    public const int WMsBStrBb = 295;
    public const int WSs = 296;
    public const int WSsB = 297;
    public const int WSsStr = 298;
    public const int WSsBb = 299;
    public const int WSsBStr = 300;
    public const int WSsBBb = 301;
    public const int WSsStrBb = 302;
    public const int WSsBStrBb = 303;
    public const int IChs = 304;
    public const int IChsB = 305;
    public const int IChsStr = 306;
    public const int IChsBb = 307;
    public const int IChsBStr = 308;
    public const int IChsBBb = 309;
    public const int IChsStrBb = 310;
    public const int IChsBStrBb = 311;
    public const int IBs = 312;
    public const int IBsB = 313;
    public const int IBsStr = 314;
    public const int IBsBb = 315;
    public const int IBsBStr = 316;
    public const int IBsBBb = 317;
    public const int IBsStrBb = 318;
    public const int IBsBStrBb = 319;
    public const int IMs = 320;
    public const int IMsB = 321;
    public const int IMsStr = 322;
    public const int IMsBb = 323;
    public const int IMsBStr = 324;
    public const int IMsBBb = 325;
    public const int IMsStrBb = 326;
    public const int IMsBStrBb = 327;
    public const int ISs = 328;
    public const int ISsB = 329;
    public const int ISsStr = 330;
    public const int ISsBb = 331;
    public const int ISsBStr = 332;
    public const int ISsBBb = 333;
    public const int ISsStrBb = 334;
    public const int ISsBStrBb = 335;
    public const int WIChs = 336;
    public const int WIChsB = 337;
    public const int WIChsStr = 338;
    public const int WIChsBb = 339;
    public const int WIChsBStr = 340;
    public const int WIChsBBb = 341;
    public const int WIChsStrBb = 342;
    public const int WIChsBStrBb = 343;
    public const int WIBs = 344;
    public const int WIBsB = 345;
    public const int WIBsStr = 346;
    public const int WIBsBb = 347;
    public const int WIBsBStr = 348;
    public const int WIBsBBb = 349;
    public const int WIBsStrBb = 350;
    public const int WIBsBStrBb = 351;
    public const int WIMs = 352;
    public const int WIMsB = 353;
    public const int WIMsStr = 354;
    public const int WIMsBb = 355;
    public const int WIMsBStr = 356;
    public const int WIMsBBb = 357;
    public const int WIMsStrBb = 358;
    public const int WIMsBStrBb = 359;
    public const int WISs = 360;
    public const int WISsB = 361;
    public const int WISsStr = 362;
    public const int WISsBb = 363;
    public const int WISsBStr = 364;
    public const int WISsBBb = 365;
    public const int WISsStrBb = 366;
    public const int WISsBStrBb = 367;
    public const int RedVelvetHotChocolate = 368;
    public const int Vanila_MilkShake = 369;
    public const int Chocolate_MilkShake = 370;
    public const int CupCake = 371;

    //CITY10
    public const int City_10_First_Product = 372;
    public const int LSp = 372;
    public const int L = 373;
    public const int R = 374;
    public const int RSp = 375;
    public const int SpearmintSmoothie = 376;
    public const int LTp = 377;
    public const int RSpTp = 378;
    public const int RTp = 379;
    public const int LSpTp = 380;
    public const int CWc = 381;
    public const int LTpWc = 382;
    public const int CSp = 383;
    public const int RWc = 384;
    public const int C = 385;
    public const int RTpWc = 386;
    public const int RSpTpWc = 387;
    public const int LSpWc = 388;
    public const int CSpTpWc = 389;
    public const int CTp = 390;
    public const int LWc = 391;
    public const int RSpWc = 392;
    public const int CSpWc = 393;
    public const int CTpWc = 394;
    public const int LSpTpWc = 395;
    public const int RoseSmoothie = 396;
    public const int M = 397;
    public const int MWc = 398;
    public const int MSpTp = 399;
    public const int MCc = 400;
    public const int RTpCc = 401;
    public const int LWcCc = 402;
    public const int RWcCc = 403;
    public const int MSpCc = 404;
    public const int RCc = 405;
    public const int MWcCc = 406;
    public const int LSpWcCc = 407;
    public const int LSpCc = 408;
    public const int MSp = 409;
    public const int RWcCf = 410;
    public const int MTpCc = 411;
    public const int RCf = 412;
    public const int RTpCf = 413;
    public const int RSpCf = 414;
    public const int MCf = 415;
    public const int LTpCf = 416;
    public const int MWcCcCf = 417;
    public const int RCcCf = 418;
    public const int ForestBerrySmoothie = 419;
    public const int LTpWcCc = 420;
    public const int LSpCf = 421;
    public const int CWcCf = 422;
    public const int RSpCc = 423;
    public const int CCf = 424;
    public const int MSpCf = 425;
    public const int RSpWcCf = 426;
    public const int CSpCf = 427;
    public const int CSpWcCf = 428;
    public const int LSpWcCf = 429;
    public const int MCfCc = 430;
    public const int RTpCfCc = 431;
    public const int LWcCf = 432;
    public const int LCf = 433;
    public const int CSpTp = 434;
    public const int LCfCc = 435;
    public const int MWcCf = 436;
    public const int CTpCf = 437;
    public const int MTpCf = 438;
    public const int MSpWc = 439;
    public const int LCc = 440;
    public const int LTpCc = 441;
    public const int LSpCfCc = 442;
    public const int LSpTpCc = 443;
    public const int LSpTpCf = 444;
    public const int LCfTpCc = 445;
    public const int LCfWcCc = 446;
    public const int CCc = 447;
    public const int CSpCc = 448;
    public const int CCfCc = 449;
    public const int CTpCc = 450;
    public const int CWcCc = 451;
    public const int CSpCfCc = 452;
    public const int CSpTpCf = 453;
    public const int CSpTpCc = 454;
    public const int CSpWcCc = 455;
    public const int CCfCcTp = 456;
    public const int CWcCfCc = 457;
    public const int CTpWcCc = 458;
    public const int RSpCfCc = 459;
    public const int RSpTpCf = 460;
    public const int RSpTpCc = 461;
    public const int RSpWcCc = 462;
    public const int RWcCfCc = 463;
    public const int RTpWcCc = 464;
    public const int MTp = 465;
    public const int MTpWc = 466;
    public const int MSpCfCc = 467;
    public const int MSpTpCf = 468;
    public const int MSpWcCf = 469;
    public const int MSpTpCc = 470;
    public const int MSpWcCc = 471;
    public const int MSpTpWc = 472;
    public const int MTpCfCc = 473;
    public const int MTpWcCc = 474;
    public const int Cakepop = 475;

    //CITY11
    public const int City_11_First_Product = 476;
    public const int Lmch = 476;
    public const int LmchWcr = 477;
    public const int LmchBoba = 478;
    public const int LmchFGs = 479;
    public const int LmchBobaWcr = 480;
    public const int LmchWcrFGs = 481;
    public const int LmchBobaFGs = 482;
    public const int LmchBobaWcrFGs = 483;
    public const int Tlv = 484;
    public const int TlvBoba = 485;
    public const int TlvWcr = 486;
    public const int TlvFGs = 487;
    public const int TlvBobaWcr = 488;
    public const int TlvWcrFGs = 489;
    public const int TlvBobaFGs = 490;
    public const int TlvBobaWcrFGs = 491;
    public const int Cvl = 492;
    public const int CvlBoba = 493;
    public const int CvlWcr = 494;
    public const int CvlFGs = 495;
    public const int CvlBobaWcr = 496;
    public const int CvlWcrFGs = 497;
    public const int CvlBobaFGs = 498;
    public const int CvlBobaWcrFGs = 499;

    public const int Mpf = 500;
    public const int MpfBoba = 501;
    public const int MpfWcr = 502;
    public const int MpfFGs = 503;
    public const int MpfBobaWcr = 504;
    public const int MpfWcrFGs = 505;
    public const int MpfBobaFGs = 506;
    public const int MpfBobaWcrFGs = 507;

    public const int Bbr = 508;
    public const int BbrBoba = 509;
    public const int BbrWcr = 510;
    public const int BbrFGs = 511;
    public const int BbrBobaWcr = 512;
    public const int BbrWcrFGs = 513;
    public const int BbrBobaFGs = 514;
    public const int BbrBobaWcrFG = 515;

    public const int Strrs = 516;
    public const int StrrsBoba = 517;
    public const int StrrsWcr = 518;
    public const int StrrsFGs = 519;
    public const int StrrsBobaWcr = 520;
    public const int StrrsWcrFGs = 521;
    public const int StrrsBobaFGs = 522;
    public const int StrrsBobaWcrFG = 523;

    public const int Baloon = 524;
    public const int Cups = 525;
    public const int BubbleteaLolipop = 526;
    public const int Popcorn = 527;
    public const int Pretzel = 528;
    public const int Boba = 529;
    public const int FortuneCookies = 530;
    //CITY12

    public const int City_12_First_Product = 531;
    public const int Cod = 531;
    public const int CodKp = 532;
    public const int CodHcp = 533;
    public const int CodMd = 534;
    public const int CodMbns = 535;
    public const int CodKpHcp = 536;
    public const int CodKpMd = 537;
    public const int CodKpMbns = 538;
    public const int CodHcpMd = 539;
    public const int CodHcpMbns = 540;
    public const int CodMdMbns = 541;
    public const int CodKpHcpMd = 542;
    public const int CodKpHcpMbns = 543;
    public const int CodKpMdMbns = 544;
    public const int CodHcpMdMbns = 545;
    public const int CodKpHcpMdMbns = 546;

    public const int Crumpet = 547;
    public const int Cider = 548;
    public const int CherryTrat = 549;

    //CITY13
    public const int City_13_First_Product = 550;
    public const int Ros = 550;
    public const int RosKet = 551;
    public const int RosMus = 552;
    public const int RosSau = 553;
    public const int RosCurS = 554;
    public const int RosKetMus = 555;
    public const int RosKetSau = 556;
    public const int RosKetCurS = 557;
    public const int RosMusSau = 558;
    public const int RosMusCurS = 559;
    public const int RosSauCurS = 560;
    public const int RosKetMusSau = 561;
    public const int RosKetMusCurS = 562;
    public const int RosKetSauCurS = 563;
    public const int RosMusSauCurS = 564;
    public const int RosKetMusSauCurS = 565;

    public const int Pre = 566;
    public const int PreKet = 567;
    public const int PreMus = 568;
    public const int PreSau = 569;
    public const int PreCurS = 570;
    public const int PreKetMus = 571;
    public const int PreKetSau = 572;
    public const int PreKetCurS = 573;
    public const int PreMusSau = 574;
    public const int PreMusCurS = 575;
    public const int PreSauCurS = 576;
    public const int PreKetMusSau = 577;
    public const int PreKetMusCurS = 578;
    public const int PreKetSauCurS = 579;
    public const int PreMusSauCurS = 580;
    public const int PreKetMusSauCurS = 581;

    public const int PotS = 582;
    public const int PotSKet = 583;
    public const int PotSMus = 584;
    public const int PotSCurS = 585;
    public const int PotSKetMus = 586;
    public const int PotSMusCurS = 587;
    public const int PotSKetCurS = 588;
    public const int PotSKetMusCurS = 589;

    public const int Fon = 590;
    public const int Sho = 591;
    public const int BlackForest = 592;
    //CITY 14
    public const int City_14_First_Product = 593;
    public const int Tapas_C = 593;
    public const int Tapas_CMo = 594;
    public const int Tapas_CPb = 595;
    public const int Tapas_CPp = 596;
    public const int Tapas_CCa = 597;
    public const int Tapas_CLs = 598;
    public const int Tapas_CMoLs = 599;
    public const int Tapas_CMoCa = 600;
    public const int Tapas_CMoPb = 601;
    public const int Tapas_CMoPp = 602;
    public const int Tapas_CCaLs = 603;
    public const int Tapas_CCaPb = 604;
    public const int Tapas_CCaPp = 605;
    public const int Tapas_CPbLs = 606;
    public const int Tapas_CPpLs = 607;
    public const int Tapas_CMoPbLs = 608;
    public const int Tapas_CMoPpLs = 609;
    public const int Tapas_CCaPbLs = 610;
    public const int Tapas_CCaPpLs = 611;
    public const int Tapas_CMoCaPb = 612;
    public const int Tapas_CMoCaLs = 613;
    public const int Tapas_CMoCaPp = 614;
    public const int Tapas_CMoCaPbLs = 615;
    public const int Tapas_CMoCaPpLs = 616;


    public const int Tapas_Ch = 617;
    public const int Tapas_ChMo = 618;
    public const int Tapas_ChPb = 619;
    public const int Tapas_ChPp = 620;
    public const int Tapas_ChCa = 621;
    public const int Tapas_ChLs = 622;
    public const int Tapas_ChMoLs = 623;
    public const int Tapas_ChMoCa = 624;
    public const int Tapas_ChMoPb = 625;
    public const int Tapas_ChMoPp = 626;
    public const int Tapas_ChCaLs = 627;
    public const int Tapas_ChCaPb = 628;
    public const int Tapas_ChCaPp = 629;
    public const int Tapas_ChPbLs = 630;
    public const int Tapas_ChPpLs = 631;
    public const int Tapas_ChMoPbLs = 632;
    public const int Tapas_ChMoPpLs = 633;
    public const int Tapas_ChCaPbLs = 634;
    public const int Tapas_ChCaPpLs = 635;
    public const int Tapas_ChMoCaPb = 636;
    public const int Tapas_ChMoCaLs = 637;
    public const int Tapas_ChMoCaPp = 638;
    public const int Tapas_ChMoCaPbLs = 639;
    public const int Tapas_ChMoCaPpLs = 640;

    public const int Tapas_Cr = 641;
    public const int Tapas_CrBs = 642;

    public const int Tapas_CucumberFresca = 643;
    public const int Tapas_PineapleFresca = 644;
    public const int Tapas_TamarindFresca = 645;
    public const int Tapas_WatermelonFresca = 646;

    public const int Tapas_TresLechesCake = 647;
    //CITY15
    public const int City_15_First_Product = 648;
    public const int Space_spaceKabab = 648;
    public const int Space_neutronZing = 649;

    public const int Space_Ss = 650;
    public const int Space_SsRs = 651;
    public const int Space_SsSal = 652;
    public const int Space_SsWr = 653;
    public const int Space_SsRsSal = 654;
    public const int Space_SsRsWr = 655;
    public const int Space_SsSalWr = 656;
    public const int Space_SsRsSalWr = 657;

    public const int Space_Gsc = 658;
    public const int Space_GscRs = 659;
    public const int Space_GscSal = 660;
    public const int Space_GscWr = 661;
    public const int Space_GscRsSal = 662;
    public const int Space_GscRsWr = 663;
    public const int Space_GscWrSal = 664;
    public const int Space_GscRsSalWr = 665;

    public const int Space_Ab = 666;
    public const int Space_AbRs = 667;
    public const int Space_AbSal = 668;
    public const int Space_AbWr = 669;
    public const int Space_AbRsSal = 670;
    public const int Space_AbRsWr = 671;
    public const int Space_AbWrSal = 672;
    public const int Space_AbRsSalWr = 673;
    public const int Space_tessaractChurros = 674;
    //CITY16
    public const int City_16_First_Product = 675;
    public const int Ramen_No = 675;
    public const int Ramen_Og = 676;
    public const int Ramen_Er = 677;
    public const int Ramen_Ty = 678;
    public const int Ramen_Kt = 679;
    public const int Ramen_Gy = 680;

    public const int Ramen_NoBe = 681;
    public const int Ramen_NoNr = 682;
    public const int Ramen_NoKat = 683;
    public const int Ramen_OgEr = 684;
    public const int Ramen_OgSs = 685;
    public const int Ramen_OgKat = 686;
    public const int Ramen_ErSs = 687;
    public const int Ramen_ErKat = 688;
    public const int Ramen_KatSs = 689;
    public const int Ramen_TyNr = 690;
    public const int Ramen_KtGy = 691;
    public const int Ramen_NoNrKat = 692;
    public const int Ramen_NoBeKat = 693;
    public const int Ramen_OgErSs = 694;
    public const int Ramen_OgErKat = 695;
    public const int Ramen_OgSsKat = 696;
    public const int Ramen_ErSsKat = 697;
    public const int Ramen_OgErSsKat = 698;
   
    public const int Ramen_Mochi = 699;
    public const int Ramen_ChocolateSticks = 700;
    public const int Ramen_KitusneMask = 701;
    public const int Ramen_KawaiiPlushies = 702;
    public const int Ramen_JapaneseFan = 703;

    //city17
    public const int City_17_First_Product = 704;
    public const int Taco_Hst = 704;
    public const int Taco_HstG = 705;
    public const int Taco_HstC = 706;
    public const int Taco_HstS = 707;
    public const int Taco_HstMr = 708;
    public const int Taco_HstRb = 709;
    public const int Taco_HstGMr = 710;
    public const int Taco_HstCMr = 711;
    public const int Taco_HstSMr = 712;
    public const int Taco_HstMrRb = 713;

    public const int Taco_Bwlt = 714;
    public const int Taco_BwltG = 715;
    public const int Taco_BwltC = 716;
    public const int Taco_BwltS = 717;
    public const int Taco_BwltMr = 718;
    public const int Taco_BwltRb = 719;
    public const int Taco_BwltGMr = 720;
    public const int Taco_BwltCMr = 721;
    public const int Taco_BwltSMr = 722;
    public const int Taco_BwltMrRb = 723;

    public const int Taco_ChpG = 724;
    public const int Taco_ChpS = 725;
    public const int Taco_ChpRb = 726;

    public const int Taco_Empanada = 727;

    /// <summary>
    /// Taco_Flan at 728 is the last identifier assigned. The next city's range begins at 729.
    /// </summary>
    public const int Taco_Flan = 728;
    //city18
    public const int City_18_First_Product = 729;




    /// <summary>
    /// Reads the downloaded settings text and overwrites six item XP values and the friend-invite
    /// requirements and rewards. Fields whose entries are absent keep their current values. Parsing
    /// stops at the first exception, so any assignments made before it stay in effect.
    /// </summary>
    public static void ParseProductDetails(string jsonString)
    {
        // The text must be a JSON object at the top level. For any other shape the cast yields
        // null, and the next line then throws.
        Dictionary<string, object> config = Json.Deserialize(jsonString) as Dictionary<string, object>;

        List<object> Product_List = new List<object>();

        // The "Products" key must exist. The Dictionary indexer throws KeyNotFoundException for an
        // absent key. A key present with a JSON null value skips the whole XP block.
        if (config["Products"] != null)
        {
            // The value must be a JSON array. Any other type leaves Product_List null, and
            // iterating it throws.
            Product_List = config["Products"] as List<object>;
        }

        // i is the position of the entry in the "Products" array, not a value read from the entry.
        // It goes up once per entry even when the entry has no "Product_XP" key.
        int i = 0;
        if (config["Products"] != null)
        {
            foreach (object product in Product_List)
            {
                // Each array element must be a JSON object. Otherwise productValues is null and
                // the inner loop throws.
                Dictionary<string, object> productValues = product as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> kvp in productValues)
                {
                    switch (kvp.Key)
                    {
                        // Only "Product_XP" is read. All other keys in an entry are ignored, so
                        // prices are never changed by this method.
                        case "Product_XP":
                            // Which field is set depends only on array position: 0 main beverage,
                            // 1 appetizer, 2 side beverage 1, 3 side beverage 2, 4 special item 1,
                            // 5 special item 2. Entries from position 6 on are ignored. For
                            // example, [{"Product_XP":3},{"Name":"x"},{"Product_XP":9}] sets
                            // mainBeverageXP to 3 and SideBeverage1_XP to 9, and leaves
                            // AppetizerXP unchanged. Reordering the array therefore moves values
                            // between items.
                            switch (i)
                            {
                                case 0:
                                    // The value goes through ToString before int.Parse. It works
                                    // for a JSON integer or a string of digits, such as 4 or "4".
                                    // A fractional number such as 4.5, text, or a value outside
                                    // the int range throws, and the fields already assigned keep
                                    // their new values.
                                    mainBeverageXP = int.Parse(kvp.Value.ToString());
                                    break;
                                case 1:
                                    AppetizerXP = int.Parse(kvp.Value.ToString());
                                    break;
                                case 2:
                                    SideBeverage1_XP = int.Parse(kvp.Value.ToString());
                                    break;
                                case 3:
                                    SideBeverage2_XP = int.Parse(kvp.Value.ToString());
                                    break;
                                case 4:
                                    SpecialItem1_XP = int.Parse(kvp.Value.ToString());
                                    break;
                                case 5:
                                    SpecialItem2_XP = int.Parse(kvp.Value.ToString());
                                    break;
                            }
                            break;

                    }
                }
                // Advanced outside the key loop so that every entry takes up exactly one position.
                i++;
            }
        }

        // Same preconditions as "Products": the "Invite" key must exist, since the indexer throws
        // otherwise. Its value must be an array of objects.
        List<object> Invite_List = new List<object>();

        if (config["Invite"] != null)
        {
            Invite_List = config["Invite"] as List<object>;
        }

        if (config["Invite"] != null)
        {
            // Entries are applied in array order. If several entries carry the same key, the last
            // one wins. Keys missing from every entry leave the corresponding FacebookManager
            // value as it was.
            foreach (object invite in Invite_List)
            {
                Dictionary<string, object> inviteValues = invite as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> kvp in inviteValues)
                {
                    switch (kvp.Key)
                    {
                        // Number of friends to invite for the reward. Same int.Parse rule as the
                        // XP values: an integer or a string of digits only.
                        case "invite_friend_count":
                            FacebookManager.friendsNeeded = int.Parse(kvp.Value.ToString());
                            break;
                        // Coin amount granted for the invite reward.
                        case "coin_reward":
                            FacebookManager.coinRewardedForInvite = int.Parse(kvp.Value.ToString());
                            break;
                        // Gem amount granted for the invite reward.
                        case "gem_reward":
                            FacebookManager.gemRewardedForInvite = int.Parse(kvp.Value.ToString());
                            break;

                    }
                }
            }
        }

    }

}
