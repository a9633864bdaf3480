/*
 * Builds six sparse integer lookup tables, each wrapped in a ConversionTable named "EACC". Each
 * static method allocates a new zero-filled int array of 32767 slots, writes a fixed set of
 * index-to-value pairs into it, puts the array in a new ConversionTable and returns it. The
 * methods share no state and cache nothing, so every call repeats the allocation and the writes,
 * and two calls return separate arrays. No call order is needed, and any method can be called on
 * its own. A caller reads a table by indexing its value, where 0 marks a slot that no assignment
 * wrote.
 */
namespace ORG.veltarix.LocalByteConverter
{
    public partial class EaccTables
    {
       /// <summary>
       /// Builds the largest table in this class, with 466 assignments. A lookup is a single array
       /// index, so it takes constant time however many entries are set. For example, reading index
       /// 12321 of the returned value gives 24332, but index 12322 gives 0 because no line here
       /// writes it. Every method here sets the same name, so the name on the result cannot show
       /// which method built it.
       /// </summary>
       public static ConversionTable initTable2D()
	{
		// A length of 32767 makes the valid indices 0 through 32766. Reading at 32767 or higher,
		// or at a negative index, throws IndexOutOfRangeException instead of returning 0, so a
		// caller has to range-check any input it did not produce itself. C# zero-fills a new int
		// array, so every slot not written below reads as 0. At four bytes per int the array takes
		// about 128 KB, and it is allocated again on each call.
		var newTable = new int[32767];
		// Each line stores one value at one index. The order of the lines does not change the
		// result unless an index is written twice, and then the later write wins. Every value
		// written in these six methods is nonzero, so reading back 0 reliably means the index has
		// no entry and cannot be mistaken for a stored value.
		newTable[12321] = 24332;
		newTable[12333] = 19991;
		newTable[12338] = 31453;
		newTable[12357] = 20055;
		newTable[12369] = 24333;
		newTable[12371] = 20028;
		newTable[12376] = 20124;
		newTable[12379] = 20158;
		newTable[12385] = 20144;
		newTable[12396] = 35726;
		newTable[12594] = 20175;
		newTable[12602] = 25275;
		newTable[12608] = 20274;
		newTable[12615] = 20482;
		newTable[12620] = 20488;
		newTable[12639] = 20387;
		newTable[12644] = 31458;
		newTable[12645] = 13470;
		newTable[12663] = 24184;
		newTable[12836] = 31623;
		newTable[12881] = 20748;
		newTable[12883] = 20707;
		newTable[12895] = 20667;
		newTable[12897] = 20537;
		newTable[12899] = 20397;
		newTable[12914] = 28782;
		newTable[12921] = 20814;
		newTable[13092] = 25420;
		newTable[13098] = 19980;
		newTable[13106] = 20880;
		newTable[13135] = 20994;
		newTable[13142] = 21009;
		newTable[13151] = 21173;
		newTable[13158] = 21044;
		newTable[13163] = 23557;
		newTable[13170] = 21093;
		newTable[13175] = 36088;
		newTable[13345] = 21140;
		newTable[13352] = 21030;
		newTable[13358] = 33396;
		newTable[13366] = 21235;
		newTable[13372] = 21154;
		newTable[13373] = 21223;
		newTable[13395] = 30091;
		newTable[13399] = 25342;
		newTable[13400] = 20191;
		newTable[13403] = 26119;
		newTable[13405] = 21321;
		newTable[13412] = 24893;
		newTable[13418] = 22808;
		newTable[13422] = 21363;
		newTable[13427] = 21364;
		newTable[13625] = 21246;
		newTable[13628] = 27490;
		newTable[13635] = 20189;
		newTable[13639] = 21931;
		newTable[13654] = 29507;
		newTable[13660] = 21556;
		newTable[13674] = 35382;
		newTable[13681] = 21610;
		newTable[13858] = 35566;
		newTable[13866] = 38311;
		newTable[13874] = 35451;
		newTable[13890] = 27448;
		newTable[13892] = 21847;
		newTable[13921] = 24985;
		newTable[14128] = 29982;
		newTable[14152] = 35679;
		newTable[14153] = 22096;
		newTable[14168] = 21693;
		newTable[14181] = 32902;
		newTable[14184] = 22252;
		newTable[14191] = 22272;
		newTable[14204] = 38444;
		newTable[14369] = 38447;
		newTable[14384] = 22331;
		newTable[14399] = 22362;
		newTable[14410] = 22642;
		newTable[14418] = 20898;
		newTable[14420] = 22678;
		newTable[14446] = 22730;
		newTable[14454] = 22775;
		newTable[14455] = 22784;
		newTable[14625] = 22815;
		newTable[14633] = 27520;
		newTable[14639] = 29319;
		newTable[14641] = 26608;
		newTable[14642] = 31442;
		newTable[14660] = 20766;
		newTable[14669] = 22956;
		newTable[14676] = 29573;
		newTable[14678] = 23001;
		newTable[14702] = 20356;
		newTable[14704] = 23139;
		newTable[14708] = 23363;
		newTable[14715] = 23089;
		newTable[14886] = 23103;
		newTable[14895] = 22779;
		newTable[14913] = 23290;
		newTable[14919] = 23243;
		newTable[14944] = 25992;
		newTable[15143] = 20904;
		newTable[15146] = 24253;
		newTable[15155] = 35431;
		newTable[15167] = 23554;
		newTable[15168] = 23558;
		newTable[15186] = 28346;
		newTable[15188] = 23626;
		newTable[15214] = 23831;
		newTable[15223] = 23785;
		newTable[15224] = 23791;
		newTable[15225] = 23947;
		newTable[15227] = 23816;
		newTable[15393] = 22524;
		newTable[15394] = 23824;
		newTable[15398] = 23832;
		newTable[15414] = 24035;
		newTable[15416] = 37445;
		newTable[15433] = 33783;
		newTable[15455] = 27238;
		newTable[15457] = 24135;
		newTable[15461] = 31178;
		newTable[15466] = 20988;
		newTable[15469] = 33432;
		newTable[15470] = 29248;
		newTable[15472] = 22379;
		newTable[15484] = 33780;
		newTable[15485] = 21410;
		newTable[15486] = 21408;
		newTable[15657] = 21422;
		newTable[15659] = 24255;
		newTable[15661] = 21398;
		newTable[15663] = 21403;
		newTable[15668] = 24318;
		newTable[15688] = 24394;
		newTable[15694] = 31730;
		newTable[15696] = 24412;
		newTable[15710] = 39668;
		newTable[15719] = 36885;
		newTable[15724] = 24467;
		newTable[15733] = 24810;
		newTable[15734] = 24500;
		newTable[15915] = 24672;
		newTable[15932] = 32827;
		newTable[15936] = 24658;
		newTable[15968] = 24693;
		newTable[16164] = 26138;
		newTable[16167] = 24864;
		newTable[16170] = 23231;
		newTable[16177] = 24921;
		newTable[16186] = 24965;
		newTable[16212] = 25040;
		newTable[16231] = 25118;
		newTable[16238] = 25126;
		newTable[16239] = 25135;
		newTable[16246] = 30885;
		newTable[16425] = 21012;
		newTable[16433] = 25766;
		newTable[16441] = 26566;
		newTable[16447] = 25173;
		newTable[16457] = 26548;
		newTable[16460] = 25219;
		newTable[16463] = 25236;
		newTable[16486] = 25550;
		newTable[16487] = 25295;
		newTable[16674] = 25733;
		newTable[16690] = 25647;
		newTable[16705] = 25522;
		newTable[16711] = 25201;
		newTable[16720] = 25640;
		newTable[16722] = 25671;
		newTable[16723] = 25827;
		newTable[16724] = 25436;
		newTable[16750] = 25908;
		newTable[16753] = 25290;
		newTable[16758] = 25731;
		newTable[16936] = 20759;
		newTable[16969] = 21465;
		newTable[16975] = 21855;
		newTable[17010] = 26083;
		newTable[17015] = 26094;
		newTable[17191] = 26160;
		newTable[17193] = 26254;
		newTable[17198] = 26348;
		newTable[17211] = 26210;
		newTable[17214] = 26235;
		newTable[17219] = 26166;
		newTable[17224] = 26241;
		newTable[17225] = 26278;
		newTable[17247] = 26390;
		newTable[17250] = 26402;
		newTable[17252] = 26398;
		newTable[17264] = 26422;
		newTable[17445] = 26734;
		newTable[17453] = 26496;
		newTable[17463] = 26622;
		newTable[17466] = 26946;
		newTable[17472] = 26658;
		newTable[17476] = 27077;
		newTable[17483] = 26706;
		newTable[17488] = 33544;
		newTable[17505] = 26438;
		newTable[17510] = 26995;
		newTable[17515] = 26934;
		newTable[17522] = 26826;
		newTable[17524] = 26893;
		newTable[17533] = 26700;
		newTable[17721] = 25606;
		newTable[17722] = 26464;
		newTable[17731] = 26881;
		newTable[17742] = 27005;
		newTable[17744] = 22699;
		newTable[17762] = 26653;
		newTable[17764] = 26809;
		newTable[17769] = 27337;
		newTable[17780] = 24571;
		newTable[17953] = 25085;
		newTable[17964] = 27514;
		newTable[17991] = 27608;
		newTable[18029] = 20915;
		newTable[18036] = 20914;
		newTable[18044] = 27826;
		newTable[18217] = 27945;
		newTable[18224] = 20917;
		newTable[18229] = 27726;
		newTable[18232] = 28668;
		newTable[18246] = 27769;
		newTable[18262] = 28564;
		newTable[18267] = 20937;
		newTable[18271] = 20932;
		newTable[18280] = 27973;
		newTable[18473] = 20943;
		newTable[18479] = 28167;
		newTable[18500] = 28629;
		newTable[18501] = 28201;
		newTable[18512] = 28378;
		newTable[18515] = 28673;
		newTable[18524] = 28484;
		newTable[18539] = 28546;
		newTable[18542] = 28567;
		newTable[18548] = 28508;
		newTable[18746] = 28716;
		newTable[18759] = 31432;
		newTable[18772] = 28913;
		newTable[18774] = 28848;
		newTable[18795] = 28895;
		newTable[18801] = 28836;
		newTable[18982] = 28988;
		newTable[18984] = 35724;
		newTable[18996] = 29071;
		newTable[19003] = 20105;
		newTable[19013] = 23570;
		newTable[19014] = 22715;
		newTable[19032] = 32669;
		newTable[19035] = 29314;
		newTable[19040] = 27650;
		newTable[19234] = 29546;
		newTable[19253] = 29641;
		newTable[19263] = 29646;
		newTable[19267] = 29807;
		newTable[19269] = 27628;
		newTable[19291] = 30895;
		newTable[19313] = 32574;
		newTable[19314] = 29958;
		newTable[19500] = 22586;
		newTable[19501] = 30062;
		newTable[19509] = 30055;
		newTable[19516] = 21472;
		newTable[19518] = 30094;
		newTable[19549] = 30305;
		newTable[19582] = 20336;
		newTable[19745] = 30337;
		newTable[19764] = 30407;
		newTable[19768] = 30423;
		newTable[19791] = 30495;
		newTable[19807] = 30529;
		newTable[19813] = 21473;
		newTable[19821] = 30610;
		newTable[19825] = 30489;
		newTable[20004] = 27032;
		newTable[20019] = 30890;
		newTable[20059] = 37979;
		newTable[20089] = 24481;
		newTable[20265] = 40861;
		newTable[20279] = 31104;
		newTable[20286] = 31294;
		newTable[20289] = 20073;
		newTable[20293] = 38964;
		newTable[20296] = 31298;
		newTable[20318] = 31408;
		newTable[20331] = 31480;
		newTable[20348] = 31582;
		newTable[20523] = 26942;
		newTable[20525] = 31581;
		newTable[20534] = 34001;
		newTable[20559] = 31832;
		newTable[20591] = 31994;
		newTable[20772] = 24075;
		newTable[20777] = 32037;
		newTable[20810] = 28118;
		newTable[20813] = 32044;
		newTable[20842] = 32179;
		newTable[20857] = 32354;
		newTable[20861] = 32153;
		newTable[21032] = 37474;
		newTable[21035] = 38005;
		newTable[21042] = 36768;
		newTable[21043] = 32632;
		newTable[21048] = 35210;
		newTable[21056] = 32673;
		newTable[21057] = 32675;
		newTable[21066] = 32708;
		newTable[21081] = 39132;
		newTable[21085] = 25911;
		newTable[21093] = 31184;
		newTable[21095] = 31183;
		newTable[21099] = 28805;
		newTable[21100] = 36525;
		newTable[21115] = 32884;
		newTable[21281] = 31899;
		newTable[21283] = 23437;
		newTable[21292] = 27603;
		newTable[21312] = 33068;
		newTable[21316] = 33031;
		newTable[21323] = 33015;
		newTable[21342] = 33171;
		newTable[21345] = 33050;
		newTable[21374] = 33224;
		newTable[21537] = 39639;
		newTable[21540] = 21351;
		newTable[21556] = 25831;
		newTable[21568] = 26689;
		newTable[21574] = 33321;
		newTable[21575] = 33354;
		newTable[21601] = 33542;
		newTable[21608] = 26969;
		newTable[21615] = 33728;
		newTable[21622] = 33560;
		newTable[21801] = 33550;
		newTable[21805] = 33624;
		newTable[21806] = 33530;
		newTable[21831] = 33661;
		newTable[21840] = 22623;
		newTable[21844] = 34138;
		newTable[21850] = 33670;
		newTable[21851] = 33669;
		newTable[21857] = 30422;
		newTable[21875] = 33748;
		newTable[22062] = 32804;
		newTable[22069] = 33903;
		newTable[22076] = 34323;
		newTable[22079] = 27287;
		newTable[22116] = 40708;
		newTable[22133] = 40709;
		newTable[22139] = 34583;
		newTable[22315] = 34711;
		newTable[22317] = 34632;
		newTable[22320] = 34759;
		newTable[22331] = 24823;
		newTable[22345] = 34910;
		newTable[22360] = 35086;
		newTable[22363] = 34926;
		newTable[22368] = 24108;
		newTable[22371] = 35041;
		newTable[22387] = 32093;
		newTable[22577] = 35239;
		newTable[22579] = 29994;
		newTable[22582] = 35302;
		newTable[22605] = 21647;
		newTable[22614] = 24876;
		newTable[22823] = 35532;
		newTable[22828] = 35585;
		newTable[22845] = 35561;
		newTable[22849] = 22057;
		newTable[22860] = 35698;
		newTable[22863] = 35715;
		newTable[22871] = 31466;
		newTable[22873] = 33399;
		newTable[22879] = 29482;
		newTable[22880] = 29362;
		newTable[22883] = 35992;
		newTable[22885] = 29432;
		newTable[23092] = 36013;
		newTable[23101] = 36059;
		newTable[23112] = 36209;
		newTable[23118] = 36226;
		newTable[23135] = 36447;
		newTable[23139] = 36325;
		newTable[23166] = 36475;
		newTable[23343] = 36529;
		newTable[23362] = 36633;
		newTable[23363] = 36605;
		newTable[23389] = 36770;
		newTable[23390] = 36775;
		newTable[23401] = 24309;
		newTable[23418] = 36847;
		newTable[23599] = 36840;
		newTable[23615] = 24487;
		newTable[23616] = 24488;
		newTable[23624] = 36883;
		newTable[23642] = 36841;
		newTable[23643] = 37001;
		newTable[23668] = 38563;
		newTable[23843] = 37223;
		newTable[23855] = 37270;
		newTable[23894] = 37390;
		newTable[23909] = 33302;
		newTable[23912] = 32801;
		newTable[24097] = 37912;
		newTable[24100] = 28997;
		newTable[24102] = 29076;
		newTable[24104] = 37825;
		newTable[24123] = 37561;
		newTable[24131] = 37619;
		newTable[24138] = 37978;
		newTable[24144] = 38279;
		newTable[24161] = 28662;
		newTable[24360] = 38501;
		newTable[24364] = 22566;
		newTable[24365] = 38479;
		newTable[24366] = 26140;
		newTable[24373] = 30930;
		newTable[24379] = 38560;
		newTable[24387] = 40171;
		newTable[24390] = 38589;
		newTable[24395] = 38609;
		newTable[24396] = 40388;
		newTable[24419] = 34618;
		newTable[24435] = 38746;
		newTable[24609] = 38796;
		newTable[24621] = 38765;
		newTable[24624] = 38894;
		newTable[24662] = 38923;
		newTable[24696] = 39200;
		newTable[24697] = 33304;
		newTable[24882] = 39406;
		newTable[24884] = 39390;
		newTable[24903] = 39368;
		newTable[24921] = 39620;
		newTable[24922] = 36550;
		newTable[24930] = 39436;
		newTable[24938] = 27421;
		newTable[25122] = 39948;
		newTable[25129] = 40019;
		newTable[25132] = 40712;
		newTable[25141] = 40310;
		newTable[25153] = 40286;
		newTable[25169] = 22633;
		newTable[25170] = 30897;
		newTable[25183] = 33787;
		newTable[25184] = 24197;
		newTable[25186] = 40644;
		newTable[25205] = 30391;
		newTable[25214] = 25995;
		newTable[25387] = 23592;
		newTable[25389] = 20096;
		// Entries become much sparser from here on. After index 25389 the next written index is
		// 27443, and only ten entries lie above 25389. The highest is 32362, which is still inside
		// the 32766 limit, so none of these writes can throw.
		newTable[27443] = 21041;
		newTable[27487] = 21107;
		newTable[28541] = 33059;
		newTable[28995] = 21986;
		newTable[29028] = 21972;
		newTable[29509] = 22227;
		newTable[30010] = 38484;
		newTable[30034] = 22427;
		newTable[31300] = 22925;
		newTable[32362] = 20900;
        // The filled array becomes the table's value. The method keeps no reference to newTable or
        // result after it returns, so each caller gets a table that no other call shares. Editing
        // an entry in one returned table does not affect tables returned by later calls.
        ConversionTable result = new ConversionTable();
        result.value = newTable;
        // All six methods set this same string, so the name marks the family of tables and not
        // which method made a given one. A caller that needs to tell these tables apart has to go
        // by how it obtained each one.
        result.name = "EACC";
        return result;
	}

	/// <summary>
	/// Builds a table of 76 entries, with written indices from 9595 up to 32036. The structure
	/// matches initTable2D, but the data differ: index 12602 here gives 25394, while the same index
	/// in the initTable2D table gives 25275. The same index can therefore mean different values
	/// depending on which table is read, and an index written in one table may be 0 in another.
	/// </summary>
	public static ConversionTable initTable2E()
	{
		// Same size as in every method here, so an index valid for one table is a valid,
		// non-throwing index for all six, even where it holds 0.
		var newTable = new int[32767];
		// This is the lowest index written in this table. Any index below 9595 reads as 0 here.
		newTable[9595] = 23839;
		newTable[10316] = 24271;
		newTable[10600] = 24401;
		newTable[11099] = 24666;
		newTable[11124] = 24731;
		newTable[11641] = 24872;
		newTable[12154] = 26424;
		newTable[12156] = 25421;
		newTable[12328] = 25611;
		newTable[12602] = 25394;
		newTable[12612] = 25887;
		newTable[12658] = 21089;
		newTable[13096] = 25896;
		newTable[13179] = 25358;
		newTable[13887] = 21189;
		newTable[13893] = 27107;
		newTable[13908] = 25983;
		newTable[14121] = 26037;
		newTable[14448] = 29002;
		newTable[14646] = 26317;
		newTable[14886] = 26141;
		newTable[14899] = 32941;
		newTable[15138] = 26895;
		newTable[15714] = 26698;
		newTable[15731] = 31260;
		newTable[15935] = 31648;
		newTable[16173] = 27058;
		newTable[16445] = 27329;
		newTable[16756] = 27305;
		newTable[18032] = 27856;
		newTable[18225] = 27763;
		newTable[18233] = 27751;
		newTable[18247] = 28004;
		newTable[18547] = 28579;
		newTable[18735] = 27865;
		newTable[18747] = 28284;
		newTable[19051] = 28326;
		newTable[19509] = 28133;
		newTable[19579] = 28294;
		newTable[19773] = 27960;
		newTable[20033] = 28722;
		newTable[20054] = 38912;
		newTable[20061] = 28128;
		newTable[20082] = 28532;
		newTable[20589] = 28849;
		newTable[21085] = 29019;
		newTable[21586] = 29182;
		newTable[23104] = 29619;
		newTable[23160] = 29858;
		newTable[24431] = 30136;
		newTable[24650] = 30352;
		newTable[24672] = 30369;
		newTable[25167] = 30509;
		newTable[25183] = 30657;
		newTable[26702] = 32800;
		newTable[26735] = 31257;
		newTable[27476] = 31492;
		newTable[27686] = 31712;
		newTable[27687] = 31534;
		newTable[27710] = 31577;
		newTable[27718] = 31718;
		newTable[28469] = 27860;
		newTable[28483] = 39176;
		newTable[28770] = 32079;
		newTable[29018] = 32295;
		newTable[29052] = 32099;
		newTable[29480] = 24493;
		newTable[29533] = 32086;
		newTable[29556] = 32393;
		newTable[29742] = 29974;
		newTable[29745] = 32584;
		newTable[29776] = 32642;
		newTable[29777] = 32600;
		newTable[30303] = 32823;
		newTable[31790] = 33564;
		newTable[32036] = 33776;
        // The wrapper is built only after every write is done, so the caller never sees a partly
        // filled array.
        ConversionTable result = new ConversionTable();
        result.value = newTable;
        result.name = "EACC";
        return result;
	}

	/// <summary>
	/// Builds a table of 37 entries, with written indices from 9517 to 24389. Indices 9517 and 9518
	/// are next to each other and map to unrelated values, 27170 and 34055. Neighbouring slots do
	/// not follow one from the other, so no entry can be worked out from the ones around it; each
	/// has to be read from the array.
	/// </summary>
	public static ConversionTable initTable2F()
	{
		// The full 32767-slot array is allocated even though only 37 slots are written. About 99.9
		// percent of it stays 0.
		var newTable = new int[32767];
		newTable[9517] = 27170;
		newTable[9518] = 34055;
		newTable[10842] = 34443;
		newTable[10852] = 34741;
		newTable[10867] = 34762;
		newTable[11641] = 34997;
		newTable[12125] = 32328;
		newTable[12587] = 35259;
		newTable[12611] = 35317;
		newTable[12669] = 35454;
		newTable[13155] = 35610;
		newTable[13881] = 35964;
		newTable[14387] = 36241;
		newTable[14447] = 36311;
		newTable[14942] = 36462;
		newTable[15203] = 24114;
		newTable[15405] = 36668;
		newTable[15709] = 36878;
		newTable[16467] = 37199;
		newTable[16945] = 32793;
		newTable[17503] = 37914;
		newTable[18990] = 37044;
		newTable[19018] = 24463;
		newTable[20824] = 31943;
		newTable[21622] = 39649;
		newTable[22367] = 39614;
		newTable[22620] = 40017;
		newTable[22640] = 39963;
		newTable[22899] = 40172;
		newTable[23112] = 40260;
		newTable[23868] = 28407;
		newTable[23881] = 40612;
		newTable[23900] = 29450;
		newTable[24130] = 40649;
		newTable[24166] = 39698;
		newTable[24189] = 26177;
		newTable[24389] = 34465;
        // The same name as the other tables, with no information on which of the six this is.
        ConversionTable result = new ConversionTable();
        result.value = newTable;
        result.name = "EACC";
        return result;
	}

	/// <summary>
	/// Builds a table of 185 entries, with written indices from 12321 to 29509. Several indices
	/// overlap with initTable2D but hold other values. For example, index 12321 gives 22777 here
	/// and 24332 there, and index 13098 gives 20115 here and 19980 there. Code that reads from
	/// these tables has to keep each returned table paired with the index space it belongs to.
	/// </summary>
	public static ConversionTable initTable33()
	{
		// A new zero-filled array for each call, as in the other methods, so a table returned
		// earlier is never changed by this call.
		var newTable = new int[32767];
		newTable[12321] = 22777;
		newTable[12346] = 36858;
		newTable[12364] = 20089;
		newTable[12369] = 36019;
		newTable[12384] = 20143;
		newTable[12390] = 24520;
		newTable[12396] = 35728;
		newTable[12408] = 24439;
		newTable[12620] = 24480;
		newTable[12864] = 20475;
		newTable[12881] = 24506;
		newTable[12893] = 20385;
		newTable[12922] = 20816;
		newTable[13091] = 20001;
		newTable[13098] = 20115;
		newTable[13104] = 20874;
		newTable[13116] = 27703;
		newTable[13124] = 20955;
		newTable[13134] = 20990;
		newTable[13175] = 21104;
		newTable[13179] = 21222;
		newTable[13345] = 37372;
		newTable[13347] = 21092;
		newTable[13352] = 21052;
		newTable[13429] = 38440;
		newTable[13437] = 21441;
		newTable[13609] = 21468;
		newTable[13646] = 24715;
		newTable[13654] = 39427;
		newTable[13660] = 21577;
		newTable[13668] = 21525;
		newTable[13683] = 34390;
		newTable[13859] = 40809;
		newTable[13866] = 39720;
		newTable[13890] = 35474;
		newTable[13914] = 21509;
		newTable[14184] = 36852;
		newTable[14446] = 22383;
		newTable[14639] = 36905;
		newTable[14660] = 23341;
		newTable[14691] = 22985;
		newTable[15393] = 30869;
		newTable[15442] = 36076;
		newTable[15656] = 21416;
		newTable[15658] = 24195;
		newTable[15663] = 24193;
		newTable[15682] = 32067;
		newTable[15688] = 24378;
		newTable[15692] = 28720;
		newTable[15700] = 20221;
		newTable[15733] = 24499;
		newTable[15997] = 30290;
		newTable[16162] = 24936;
		newTable[16164] = 30488;
		newTable[16191] = 20980;
		newTable[16213] = 23358;
		newTable[16216] = 25076;
		newTable[16219] = 24883;
		newTable[16453] = 25243;
		newTable[16464] = 25301;
		newTable[16689] = 25637;
		newTable[16766] = 25246;
		newTable[16938] = 25313;
		newTable[16957] = 21454;
		newTable[16963] = 21177;
		newTable[16964] = 25945;
		newTable[16982] = 27483;
		newTable[16992] = 35284;
		newTable[17015] = 26095;
		newTable[17199] = 26187;
		newTable[17214] = 38343;
		newTable[17218] = 29014;
		newTable[17239] = 26370;
		newTable[17257] = 22834;
		newTable[17445] = 30403;
		newTable[17481] = 24900;
		newTable[17703] = 26904;
		newTable[17744] = 32583;
		newTable[17773] = 33386;
		newTable[17953] = 35737;
		newTable[17971] = 27531;
		newTable[17980] = 27579;
		newTable[18021] = 27745;
		newTable[18036] = 30405;
		newTable[18042] = 27809;
		newTable[18217] = 28203;
		newTable[18224] = 28255;
		newTable[18240] = 27930;
		newTable[18250] = 27935;
		newTable[18261] = 28652;
		newTable[18270] = 28601;
		newTable[18271] = 24765;
		newTable[18287] = 27972;
		newTable[18288] = 23148;
		newTable[18299] = 36938;
		newTable[18491] = 27869;
		newTable[18526] = 26578;
		newTable[18734] = 28545;
		newTable[18762] = 28886;
		newTable[18792] = 28979;
		newTable[18794] = 37706;
		newTable[18984] = 37308;
		newTable[19032] = 35293;
		newTable[19500] = 30029;
		newTable[19510] = 30011;
		newTable[19511] = 36463;
		newTable[19518] = 36360;
		newTable[19579] = 30330;
		newTable[20023] = 30798;
		newTable[20083] = 31141;
		newTable[20279] = 24297;
		newTable[20282] = 31305;
		newTable[20313] = 31379;
		newTable[20318] = 31377;
		newTable[20337] = 21682;
		newTable[20522] = 37463;
		newTable[20523] = 29259;
		newTable[20581] = 31301;
		newTable[20782] = 32397;
		newTable[20796] = 32076;
		newTable[20807] = 32494;
		newTable[20812] = 32209;
		newTable[20828] = 32171;
		newTable[20843] = 32208;
		newTable[20845] = 25460;
		newTable[20850] = 32137;
		newTable[21027] = 32398;
		newTable[21032] = 38069;
		newTable[21040] = 32622;
		newTable[21044] = 39393;
		newTable[21048] = 35209;
		newTable[21055] = 35697;
		newTable[21081] = 32345;
		newTable[21083] = 29183;
		newTable[21110] = 32865;
		newTable[21299] = 32955;
		newTable[21319] = 33241;
		newTable[21373] = 39637;
		newTable[21573] = 26561;
		newTable[21574] = 33313;
		newTable[21601] = 27862;
		newTable[21857] = 33890;
		newTable[21864] = 33798;
		newTable[21879] = 34306;
		newTable[22069] = 34220;
		newTable[22098] = 34753;
		newTable[22140] = 34417;
		newTable[22318] = 34830;
		newTable[22328] = 34831;
		newTable[22368] = 35040;
		newTable[22386] = 35139;
		newTable[22387] = 34996;
		newTable[22561] = 38856;
		newTable[22576] = 25997;
		newTable[22580] = 35303;
		newTable[22849] = 21719;
		newTable[22872] = 35914;
		newTable[23163] = 36392;
		newTable[23408] = 24312;
		newTable[23843] = 35446;
		newTable[23867] = 22492;
		newTable[24097] = 37409;
		newTable[24111] = 21079;
		newTable[24125] = 37444;
		newTable[24130] = 37970;
		newTable[24372] = 37060;
		newTable[24381] = 38583;
		newTable[24387] = 40200;
		newTable[24393] = 40304;
		newTable[24435] = 38745;
		newTable[24660] = 39003;
		newTable[24664] = 38997;
		newTable[24674] = 39107;
		newTable[24922] = 36528;
		newTable[24930] = 39459;
		newTable[24953] = 40059;
		newTable[25182] = 40618;
		newTable[25183] = 34100;
		newTable[25205] = 30396;
		newTable[25213] = 25993;
		newTable[25377] = 27503;
		newTable[25387] = 31452;
		newTable[27443] = 21071;
		newTable[27755] = 24625;
		// Highest index written in this table. Every index from 29510 through 32766 reads as 0.
		newTable[29509] = 40807;
        // Wraps the filled array the same way as every method in this class.
        ConversionTable result = new ConversionTable();
        result.value = newTable;
        result.name = "EACC";
        return result;
	}

	/// <summary>
	/// Builds a table of 19 entries, with written indices from 9299 to 32036. Two of its indices
	/// also appear in the initTable2E table with nearby but different values: 29018 gives 32282
	/// here and 32295 there, and 32036 gives 33735 here and 33776 there. A lookup that reads from
	/// the wrong table can therefore return a plausible-looking number instead of an obvious 0.
	/// </summary>
	public static ConversionTable initTable34()
	{
		// 19 of the 32767 slots are set, and the rest read as 0.
		var newTable = new int[32767];
		newTable[9299] = 23741;
		newTable[14453] = 24542;
		newTable[14939] = 22316;
		newTable[15928] = 31706;
		newTable[16696] = 32802;
		newTable[16759] = 33380;
		newTable[18735] = 27956;
		newTable[20853] = 29026;
		newTable[21586] = 28952;
		newTable[23915] = 30061;
		newTable[24123] = 32940;
		newTable[24135] = 30206;
		newTable[24870] = 26880;
		newTable[26146] = 22685;
		newTable[26666] = 31868;
		newTable[29018] = 32282;
		newTable[29745] = 22748;
		newTable[30762] = 37061;
		newTable[32036] = 33735;
        // The result carries the same name as the other five tables.
        ConversionTable result = new ConversionTable();
        result.value = newTable;
        result.name = "EACC";
        return result;
	}

	/// <summary>
	/// Builds the smallest table here, with 7 entries at indices from 13389 to 24182. It still
	/// allocates the full 32767-slot array, so nearly all of its roughly 128 KB holds zeros. The
	/// size is fixed so that any index in range is valid for every table.
	/// </summary>
	public static ConversionTable initTable35()
	{
		// Fixed length, independent of how many entries follow, so reading any index from 0 to
		// 32766 is valid here even though only seven hold data.
		var newTable = new int[32767];
		newTable[13389] = 35675;
		newTable[13435] = 35629;
		newTable[16726] = 37310;
		newTable[20563] = 39112;
		newTable[22329] = 40054;
		newTable[23900] = 35982;
		newTable[24182] = 33470;
        // As in each method, a new wrapper is created for every call, so results from separate
        // calls never share a ConversionTable instance.
        ConversionTable result = new ConversionTable();
        result.value = newTable;
        result.name = "EACC";
        // The caller receives a table it alone holds, since this method keeps no reference to it.
        return result;
	}
    }
}
