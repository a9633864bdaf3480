/// <summary>
/// 標準日付変換Library。
///
/// 日付ごとに入っている日付文字列を標準日付の形式に変換する。
/// 開始日と終了日が含まれているものは、開始日と終了日の両方を返す。
/// 返すのは、次のいずれかを返す。
/// ・YYYYMMDD
/// ・YYYYMM
/// ・YYYY
/// </summary>
using System;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// 標準日付変換ライブラリ
/// </summary>
public class StandardDateConverter
{
    /// <summary>
    /// 日付曖昧性の型の定数定義
    /// </summary>
	private const string DTST_E = "e";
    /// <summary>
    /// Stored into sDtSt only when the input is a bare four-digit year. Every other outcome,
    /// including failure, leaves the "e" default set at the start of MakeStandardDate.
    /// </summary>
    private const string DTST_S = "s";
    /// <summary>
    /// Stored into sDtSt only for a year-to-year range such as "1990-2000". That is the one case
    /// where the second output date is filled as well.
    /// </summary>
    private const string DTST_M = "m";

    #region パターン定義
    // 年4桁
    private static string xxxx_xx_xx_Pattern = null;
    /// <summary>
    /// The "x" shape patterns check only digit counts and where the separators sit.
    /// MakeStandardDate uses them to pick a branch, and the stricter year/month/day patterns then
    /// check the value ranges.
    /// </summary>
    private static string xx_xx_xxxx_Pattern = null;
    private static string x_xx_xxxx_Pattern = null;
    private static string xx_x_xxxx_Pattern = null;
    private static string xxxx_x_xx_Pattern = null;
    private static string xxxx_xx_x_Pattern = null;
    private static string xxxx_xxxx_Pattern = null;

    // 年2桁
    private static string xx_xx_xx_Pattern = null;
    private static string x_x_xxxx_Pattern = null;
    private static string xxxx_x_x_Pattern = null;
    private static string xxxx_xx_Pattern = null;
    private static string xx_xxxx_Pattern = null;
    private static string x_xx_xx_Pattern = null;
    private static string xx_xx_x_Pattern = null;
    private static string xx_x_xx_Pattern = null;
    private static string xxxx_x_Pattern = null;
    private static string x_xxxx_Pattern = null;
    private static string xx_x_x_Pattern = null;
    private static string x_x_xx_Pattern = null;

    // 年月日
    private static string yyyy_mm_dd_Pattern = null;
    /// <summary>
    /// Four-digit years must start with 19 or 20 and months must be 01-12. The day range is 01-31
    /// for every month, so a day is not checked against the length of its month.
    /// </summary>
    private static string yy_mm_dd_Pattern = null;
    private static string yyyy_m_dd_Pattern = null;
    private static string yy_m_dd_Pattern = null;
    private static string yyyy_mm_d_Pattern = null;
    private static string yy_mm_d_Pattern = null;
    private static string yyyy_m_d_Pattern = null;
    private static string yy_m_d_Pattern = null;

    /// <summary>
    /// Month-first and day-first layouts share the same shapes. When both could match, the order of
    /// the tests in MakeStandardDate decides which reading wins.
    /// </summary>
    private static string mm_dd_yyyy_Pattern = null;
    private static string mm_dd_yy_Pattern = null;
    private static string m_dd_yyyy_Pattern = null;
    private static string m_dd_yy_Pattern = null;
    private static string mm_d_yyyy_Pattern = null;
    private static string mm_d_yy_Pattern = null;
    private static string m_d_yyyy_Pattern = null;
    private static string m_d_yy_Pattern = null;
    private static string dd_mm_yyyy_Pattern = null;
    private static string dd_mm_yy_Pattern = null;
    private static string d_mm_yyyy_Pattern = null;
    private static string d_mm_yy_Pattern = null;
    private static string dd_m_yyyy_Pattern = null;
    private static string dd_m_yy_Pattern = null;
    private static string d_m_yyyy_Pattern = null;
    private static string d_m_yy_Pattern = null;

    /// <summary>
    /// The forms without separators are tried only in the 8-character and 6-character branches of
    /// MakeStandardDate.
    /// </summary>
    private static string yyyymmdd_Pattern = null;
    private static string yymmdd_Pattern = null;
    private static string ddmmyyyy_Pattern = null;
    private static string ddmmyy_Pattern = null;
    private static string mmddyyyy_Pattern = null;
    private static string mmddyy_Pattern = null;

    /// <summary>
    /// The year-month patterns serve the 7-character and 6-character branches. yyyy_Pattern serves
    /// the 4-character branch, and yyyy_yyyy_Pattern serves the 9-character range case.
    /// </summary>
    private static string yyyy_mm_Pattern = null;
    private static string mm_yyyy_Pattern = null;
    private static string yyyy_m_Pattern = null;
    private static string m_yyyy_Pattern = null;
    private static string yyyymm_Pattern = null;
    private static string mmyyyy_Pattern = null;
    private static string yyyy_Pattern = null;
    private static string yyyy_yyyy_Pattern = null;
    #endregion パターン定義

    /// <summary>
    /// 新しいインスタンスを初期化する
    /// </summary>
    public StandardDateConverter()
    {
        // MakeStandardDate passes these static fields straight to Regex.Match, and they are
        // assigned nowhere but in init. An instance must therefore be built before any conversion.
        init();
    }

    /// <summary>
    /// パターン定義の初期化を行う
    /// </summary>
    private void init()
    {
        // パターン定義
        //
        //  x： １桁の数字
        //  xx：２桁の数字
        // "[- /.]" ：区切り文字（以下に定義）
        //      -     ：ハイフン
        //      /     ：スラッシュ
        //      　    ：半角スペース0x20_
        //      .     ：ピリオド
        // yyyy：年4桁
        // yy：年2桁
        // mm ：月2桁
        // m ：月1桁
        // dd ：日2桁
        // d ：日1桁
        // () ：その範囲がひとつの要素になることを示す。「|」の時のみ必要
        // |  ：左右どちらかがマッチすることを示す
        //  詳しくは正規表現についての記事を読むこと
        //
        // 何度も使うので静的変数にいれ、初期化は最初の一回のみ行う。
        // よくあるパターンについてはあらかじめパターン化しておく

        if (yyyy_mm_dd_Pattern == null)
        {
            // 年区切り月区切り日区切りパターン
            xxxx_xx_xx_Pattern = @"\d\d\d\d[- /.]\d\d[- /.]\d\d";
            // Separators may be a hyphen, slash, space or period, and the separators inside one
            // pattern need not be the same character, so "2024/05-01" fits the first shape.
            xx_xx_xxxx_Pattern = @"\d\d[- /.]\d\d[- /.]\d\d\d\d";
            x_xx_xxxx_Pattern = @"\d[- /.]\d\d[- /.]\d\d\d\d";
            xx_x_xxxx_Pattern = @"\d\d[- /.]\d[- /.]\d\d\d\d";
            xxxx_x_xx_Pattern = @"\d\d\d\d[- /.]\d[- /.]\d\d";
            xxxx_xx_x_Pattern = @"\d\d\d\d[- /.]\d\d[- /.]\d";
            xxxx_xxxx_Pattern = @"\d\d\d\d[- /.]\d\d\d\d";
            xx_xx_xx_Pattern = @"\d\d[- /.]\d\d[- /.]\d\d";
            x_x_xxxx_Pattern = @"\d[- /.]\d[- /.]\d\d\d\d";
            xxxx_x_x_Pattern = @"\d\d\d\d[- /.]\d[- /.]\d";
            xxxx_xx_Pattern = @"\d\d\d\d[- /.]\d\d";
            xx_xxxx_Pattern = @"\d\d[- /.]\d\d\d\d";
            x_xx_xx_Pattern = @"\d[- /.]\d\d[- /.]\d\d";
            xx_xx_x_Pattern = @"\d\d[- /.]\d\d[- /.]\d";
            xx_x_xx_Pattern = @"\d\d[- /.]\d[- /.]\d\d";
            xxxx_x_Pattern = @"\d\d\d\d[- /.]\d";
            x_xxxx_Pattern = @"\d[- /.]\d\d\d\d";
            xx_x_x_Pattern = @"\d\d[- /.]\d[- /.]\d";
            x_x_xx_Pattern = @"\d[- /.]\d[- /.]\d\d";

            // 年月日区切りパターン
            yyyy_mm_dd_Pattern = @"(19|20)\d\d[- /.](0[1-9]|1[012])[- /.](0[1-9]|[12][0-9]|3[01])";
            // Two-digit-year forms accept any two digits for the year. Only the four-digit forms
            // are limited to 19xx and 20xx.
            yy_mm_dd_Pattern = @"\d\d[- /.](0[1-9]|1[012])[- /.](0[1-9]|[12][0-9]|3[01])";
            yyyy_m_dd_Pattern = @"(19|20)\d\d[- /.][1-9][- /.](0[1-9]|[12][0-9]|3[01])";
            yy_m_dd_Pattern = @"\d\d[- /.][1-9][- /.](0[1-9]|[12][0-9]|3[01])";
            yyyy_mm_d_Pattern = @"(19|20)\d\d[- /.](0[1-9]|1[012])[- /.][1-9]";
            yy_mm_d_Pattern = @"\d\d[- /.](0[1-9]|1[012])[- /.][1-9]";
            yyyy_m_d_Pattern = @"(19|20)\d\d[- /.][1-9][- /.][1-9]";
            yy_m_d_Pattern = @"\d\d[- /.][1-9][- /.][1-9]";
            dd_mm_yyyy_Pattern = @"(0[1-9]|[12][0-9]|3[01])[- /.](0[1-9]|1[012])[- /.](19|20)\d\d";
            dd_mm_yy_Pattern = @"(0[1-9]|[12][0-9]|3[01])[- /.](0[1-9]|1[012])[- /.]\d\d";
            d_mm_yyyy_Pattern = @"[1-9][- /.](0[1-9]|1[012])[- /.](19|20)\d\d";
            d_mm_yy_Pattern = @"[1-9][- /.](0[1-9]|1[012])[- /.]\d\d";
            dd_m_yyyy_Pattern = @"(0[1-9]|[12][0-9]|3[01])[- /.][1-9][- /.](19|20)\d\d";
            dd_m_yy_Pattern = @"(0[1-9]|[12][0-9]|3[01])[- /.][1-9][- /.]\d\d";
            // This pattern text is identical to m_d_yyyy_Pattern, and the same holds for d_m_yy
            // and m_d_yy. Which reading is taken therefore depends on which one MakeStandardDate
            // tests first.
            d_m_yyyy_Pattern = @"[1-9][- /.][1-9][- /.](19|20)\d\d";
            d_m_yy_Pattern = @"[1-9][- /.][1-9][- /.]\d\d";
            mm_dd_yyyy_Pattern = @"(0[1-9]|1[012])[- /.](0[1-9]|[12][0-9]|3[01])[- /.](19|20)\d\d";
            mm_dd_yy_Pattern = @"(0[1-9]|1[012])[- /.](0[1-9]|[12][0-9]|3[01])[- /.]\d\d";
            m_dd_yyyy_Pattern = @"[1-9][- /.](0[1-9]|[12][0-9]|3[01])[- /.](19|20)\d\d";
            m_dd_yy_Pattern = @"[1-9][- /.](0[1-9]|[12][0-9]|3[01])[- /.]\d\d";
            mm_d_yyyy_Pattern = @"(0[1-9]|1[012])[- /.][1-9][- /.](19|20)\d\d";
            mm_d_yy_Pattern = @"(0[1-9]|1[012])[- /.][1-9][- /.]\d\d";
            m_d_yyyy_Pattern = @"[1-9][- /.][1-9][- /.](19|20)\d\d";
            m_d_yy_Pattern = @"[1-9][- /.][1-9][- /.]\d\d";

            // 年月日区切りなしパターン
            yyyymmdd_Pattern = @"(19|20)\d\d(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])";
            // The patterns have no anchors, but MakeStandardDate first cuts the input to the
            // pattern's exact length, so in practice a match covers the whole cut string.
            yymmdd_Pattern = @"\d\d(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])";
            ddmmyyyy_Pattern = @"(0[1-9]|[12][0-9]|3[01])(0[1-9]|1[012])(19|20)\d\d";
            ddmmyy_Pattern = @"(0[1-9]|[12][0-9]|3[01])(0[1-9]|1[012])\d\d";
            mmddyyyy_Pattern = @"(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])(19|20)\d\d";
            mmddyy_Pattern = @"(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])\d\d";

            // 年月のみパターン
            yyyy_mm_Pattern = @"(19|20)\d\d[- /.](0[1-9]|1[012])";
            mm_yyyy_Pattern = @"(0[1-9]|1[012])[- /.](19|20)\d\d";
            yyyy_m_Pattern = @"(19|20)\d\d[- /.][1-9]";
            m_yyyy_Pattern = @"[1-9][- /.](19|20)\d\d";
            yyyymm_Pattern = @"(19|20)\d\d(0[1-9]|1[012])";
            mmyyyy_Pattern = @"(0[1-9]|1[012])(19|20)\d\d";

            // 年のみパターン
            yyyy_Pattern = @"(19|20)\d\d";
            // Both ends of the range must begin with 19 or 20, so "1990-2010" matches but
            // "1890-2010" does not.
            yyyy_yyyy_Pattern = @"(19|20)\d\d[- /.](19|20)\d\d";
        }
    }

    /// <summary>
    /// 標準的な日付形式へ変換を行う。
    /// 開始日と終了日が含まれているものは、開始日と終了日の両方を返す。
    /// 返すのは"yyyyMMdd","yyyyMM","yyyy"のいずれかを返す.
    /// </summary>
    public bool MakeStandardDate(string sDate, out string sReturnDate1, out string sReturnDate2, out string sDtSt)
    {
        // Becomes true only if sReturnDate1 ends up set. A shape that matches but then fails the
        // stricter range check still returns false.
        bool bResult = false;
        // 解析対象の文字列
        string sDateString = sDate;
        // Every output is reset before parsing, so on failure the caller sees null dates and the
        // "e" state.
        sReturnDate1 = null;
        sReturnDate2 = null;
        // sDate must not be null, because its Length is read right after this point.
        sDtSt = DTST_E;

        // 年４桁
        if (sDateString.Length >= 10)
        {
            // Only the first 10 characters are examined, so "2024-05-01T10:00" is read as
            // "2024-05-01". Any input of 10 or more characters is tried only against the
            // 10-character layouts, so "2024-5-1 xyz" returns false.
            sDateString = sDateString.Substring(0, 10);
            // yyyy_mm_dd
            if (Regex.Match(sDateString, xxxx_xx_xx_Pattern).Success)
            {
                if (Regex.Match(sDateString, yyyy_mm_dd_Pattern).Success)
                {
                    //年4桁の月日付き日付
                    sReturnDate1 = MakeDate(sDateString, 0, 4, 5, 2, 8, 2);
                }
            }
            else if (Regex.Match(sDateString, xx_xx_xxxx_Pattern).Success)
            {
                //mm_dd_yyyy
                //dd_mm_yyyy
                if (Regex.Match(sDateString, mm_dd_yyyy_Pattern).Success)
                {
                    // Example: "05/01/2024" gives year from offset 6, month from offset 0 and day
                    // from offset 3, so the result is "20240501". Month-first is tried before
                    // day-first.
                    sReturnDate1 = MakeDate(sDateString, 6, 4, 0, 2, 3, 2);
                }
                else if (Regex.Match(sDateString, dd_mm_yyyy_Pattern).Success)
                {
                    // Reached only if the month-first reading fails, for example "25/12/2024",
                    // where 25 is not a month. That input gives "20241225".
                    sReturnDate1 = MakeDate(sDateString, 6, 4, 3, 2, 0, 2);
                }
            }
        }
        else if (sDateString.Length >= 9)
        {
            // Inputs of exactly 9 characters are cut to 9. The year range is tested first because
            // its shape has one separator where every other 9-character shape has two.
            sDateString = sDateString.Substring(0, 9);
            //xxxx_xxxx
            //xxxx_x_xx
            //xxxx_xx_x
            //x_xx_xxxx
            //xx_x_xxxx
            if (Regex.Match(sDateString, xxxx_xxxx_Pattern).Success)
            {
                if (Regex.Match(sDateString, yyyy_yyyy_Pattern).Success)
                {
                    // The two years are copied as four-character strings without going through
                    // MakeDate, so no space padding is added to them.
                    sReturnDate1 = sDateString.Substring(0, 4);
                    sReturnDate2 = sDateString.Substring(5, 4);
                    sDtSt = DTST_M;
                }
            }
            else if (Regex.Match(sDateString, xxxx_x_xx_Pattern).Success)
            {
                if (Regex.Match(sDateString, yyyy_m_dd_Pattern).Success)
                {
                    // Example: "2024-5-01" gives year "2024", month "5" (padded to "05") and day
                    // "01", so the result is "20240501".
                    sReturnDate1 = MakeDate(sDateString, 0, 4, 5, 1, 7, 2);
                }
            }
            else if (Regex.Match(sDateString, xxxx_xx_x_Pattern).Success)
            {
                if (Regex.Match(sDateString, yyyy_mm_d_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 0, 4, 5, 2, 8, 1);
                }
            }
            else if (Regex.Match(sDateString, x_xx_xxxx_Pattern).Success)
            {
                //m_dd_yyyy
                //d_mm_yyyy
                if (Regex.Match(sDateString, m_dd_yyyy_Pattern).Success)
                {
                    // Example: "5/01/2024" is read month-first, giving "20240501". Day-first is
                    // tried only if this fails.
                    sReturnDate1 = MakeDate(sDateString, 5, 4, 0, 1, 2, 2);
                }
                else if (Regex.Match(sDateString, d_mm_yyyy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 5, 4, 2, 2, 0, 1);
                }
            }
            else if (Regex.Match(sDateString, xx_x_xxxx_Pattern).Success)
            {
                //mm_d_yyyy
                //dd_m_yyyy
                if (Regex.Match(sDateString, mm_d_yyyy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 5, 4, 0, 2, 3, 1);
                }
                else if (Regex.Match(sDateString, dd_m_yyyy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 5, 4, 2, 1, 0, 2);
                }
            }
        }
        else if (sDateString.Length >= 8)
        {
            // Shapes with separators are tested before the forms without them. Strings like
            // "20240501" fail every separator shape and reach the yyyymmdd tests below.
            sDateString = sDateString.Substring(0, 8);
            /***** yy *****/
            //xx_xx_xx
            //x_x_xxxx
            //xxxx_x_x
            //区切りなしパターン
            if (Regex.Match(sDateString, xx_xx_xx_Pattern).Success)
            {
                //mm_dd_yy
                //yy_mm_dd
                //dd_mm_yy
                if (Regex.Match(sDateString, mm_dd_yy_Pattern).Success)
                {
                    // Example: "01/02/03" matches month-first first, giving year "03" → "2003",
                    // month "01" and day "02", so the result is "20030102". The yy_mm_dd and
                    // dd_mm_yy readings are never reached for it.
                    sReturnDate1 = MakeDate(sDateString, 6, 2, 0, 2, 3, 2);
                }
                else if (Regex.Match(sDateString, yy_mm_dd_Pattern).Success)
                {
                    // Reached when the first field cannot be a month, for example "24/05/01",
                    // which gives "19240501" because 24 is 20 or more.
                    sReturnDate1 = MakeDate(sDateString, 0, 2, 3, 2, 6, 2);
                }
                else if (Regex.Match(sDateString, dd_mm_yy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 6, 2, 3, 2, 0, 2);
                }
            }
            else if (Regex.Match(sDateString, xxxx_x_x_Pattern).Success)
            {
                if (Regex.Match(sDateString, yyyy_m_d_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 0, 4, 5, 1, 7, 1);
                }
            }
            else if (Regex.Match(sDateString, x_x_xxxx_Pattern).Success)
            {
                //m_d_yyyy
                //d_m_yyyy
                if (Regex.Match(sDateString, m_d_yyyy_Pattern).Success)
                {
                    // Example: "3/4/2024" gives year "2024", month "3" → "03" and day "4" → "04",
                    // so the result is "20240304".
                    sReturnDate1 = MakeDate(sDateString, 4, 4, 0, 1, 2, 1);
                }
                else if (Regex.Match(sDateString, d_m_yyyy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 4, 4, 2, 1, 0, 1);
                }
            }
            else if (Regex.Match(sDateString, yyyymmdd_Pattern).Success)
            {
                //yyyymmdd
                sReturnDate1 = sDateString;
            }
            else if (Regex.Match(sDateString, mmddyyyy_Pattern).Success)
            {
                //mmddyyyy
                sReturnDate1 = MakeDate(sDateString, 4, 4, 0, 2, 2, 2);
            }
            else if (Regex.Match(sDateString, ddmmyyyy_Pattern).Success)
            {
                //ddmmyyyy
                sReturnDate1 = MakeDate(sDateString, 4, 4, 2, 2, 0, 2);
            }

        }
        else if (sDateString.Length >= 7)
        {
            // Example: "2024-05" gives "202405" followed by two spaces. MakeDate fills the missing
            // day with spaces, keeping the result eight characters wide.
            sDateString = sDateString.Substring(0, 7);
            if (Regex.Match(sDateString, xxxx_xx_Pattern).Success)
            {
                //yyyy_mm
                if (Regex.Match(sDateString, yyyy_mm_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 0, 4, 5, 2, -1, -1);
                }
            }
            else if (Regex.Match(sDateString, xx_xxxx_Pattern).Success)
            {
                if (Regex.Match(sDateString, mm_yyyy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 3, 4, 0, 2, -1, -1);
                }
            }
            else if (Regex.Match(sDateString, xx_x_xx_Pattern).Success)
            {
                //mm_d_yy
                //yy_m_dd
                //dd_m_yy
                if (Regex.Match(sDateString, mm_d_yy_Pattern).Success)
                {
                    // Of the three readings for an xx_x_xx shape, month-first is tried first.
                    // "12/5/24" therefore gives year "24" → "1924", month "12" and day "5" → "05",
                    // so the result is "19240512".
                    sReturnDate1 = MakeDate(sDateString, 5, 2, 0, 2, 3, 1);
                }
                else if (Regex.Match(sDateString, yy_m_dd_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 0, 2, 3, 1, 5, 2);
                }
                else if (Regex.Match(sDateString, dd_m_yy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 5, 2, 3, 1, 0, 2);
                }
            }
            else if (Regex.Match(sDateString, xx_xx_x_Pattern).Success)
            {
                if (Regex.Match(sDateString, yy_mm_d_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 0, 2, 3, 2, 6, 1);
                }
            }
            else if (Regex.Match(sDateString, x_xx_xx_Pattern).Success)
            {
                //m_dd_yy
                //d_mm_yy
                if (Regex.Match(sDateString, m_dd_yy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 5, 2, 0, 1, 2, 2);
                }
                else if (Regex.Match(sDateString, d_mm_yy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 5, 2, 2, 2, 0, 1);
                }
            }
        }
        else if (sDateString.Length >= 6)
        {
            // Forms without separators are tested before the shapes with them, and yymmdd comes
            // first. So "200112" is read as 1920-01-12 ("19200112"), not as year 2001, month 12.
            sDateString = sDateString.Substring(0, 6);
            //区切りなしパターン
            if (Regex.Match(sDateString, yymmdd_Pattern).Success)
            {
                //yymmdd
                sReturnDate1 = MakeDate(sDateString, 0, 2, 2, 2, 4, 2);
            }
            else if (Regex.Match(sDateString, mmddyy_Pattern).Success)
            {//mmddyy
                sReturnDate1 = MakeDate(sDateString, 4, 2, 0, 2, 2, 2);
            }
            else if (Regex.Match(sDateString, ddmmyy_Pattern).Success)
            {
                //ddmmyy
                sReturnDate1 = MakeDate(sDateString, 4, 2, 2, 2, 0, 2);
            }
            else if (Regex.Match(sDateString, yyyymm_Pattern).Success)
            {//yyyymm
                // Example: "202405" fails yymmdd, mmddyy and ddmmyy, because 24 is not a month. It
                // then matches here, giving "202405" followed by two spaces.
                sReturnDate1 = MakeDate(sDateString, 0, 4, 4, 2, -1, -1);
            }
            else if (Regex.Match(sDateString, mmyyyy_Pattern).Success)
            {//mmyyyy
                sReturnDate1 = MakeDate(sDateString, 2, 4, 0, 2, -1, -1);
            }
            else if (Regex.Match(sDateString, xx_x_x_Pattern).Success)
            {
                if (Regex.Match(sDateString, yy_m_d_Pattern).Success)
                {
                    // Example: "24/5/1" gives year "24" → "1924", month "05" and day "01", so the
                    // result is "19240501".
                    sReturnDate1 = MakeDate(sDateString, 0, 2, 3, 1, 5, 1);
                }
            }
            else if (Regex.Match(sDateString, x_x_xx_Pattern).Success)
            {
                //m_d_yy
                //d_m_yy
                if (Regex.Match(sDateString, m_d_yy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 4, 2, 0, 1, 2, 1);
                }
                else if (Regex.Match(sDateString, d_m_yy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 4, 2, 2, 1, 0, 1);
                }
            }
            else if (Regex.Match(sDateString, xxxx_x_Pattern).Success)
            {
                if (Regex.Match(sDateString, yyyy_m_Pattern).Success)
                {
                    // A year with a single-digit month, such as "2024-5", gives "202405" followed
                    // by two spaces.
                    sReturnDate1 = MakeDate(sDateString, 0, 4, 5, 1, -1, -1);
                }
            }
            else if (Regex.Match(sDateString, x_xxxx_Pattern).Success)
            {
                if (Regex.Match(sDateString, m_yyyy_Pattern).Success)
                {
                    sReturnDate1 = MakeDate(sDateString, 2, 4, 0, 1, -1, -1);
                }
            }
        }
        else if (sDateString.Length >= 4)
        {
            // Inputs of 4 or 5 characters are cut to 4 characters. Anything shorter than 4
            // characters matches no branch and returns false.
            sDateString = sDateString.Substring(0, 4);
            //yyyy
            if (Regex.Match(sDateString, yyyy_Pattern).Success)
            {
                // "2024" gives "2024" followed by four spaces, because both the month and the day
                // are left as padding.
                sReturnDate1 = MakeDate(sDateString, 0, 4, -1, -1, -1, -1);
                sDtSt = DTST_S;
            }
        }
        // Success depends only on the first date. sReturnDate2 is set only together with it, in
        // the range case.
        if (sReturnDate1 != null)
        {
            bResult = true;
        }

        return bResult;
    }

    /// <summary>
    /// 渡されたパラメータをもとに日付を作成する
    /// </summary>
    /// <param name="sDateString">文字列</param>
    /// <param name="nYearStart">年の開始位置</param>
    /// <param name="nYearLen">年の長さ</param>
    /// <param name="nMonthStart">月の開始位置</param>
    /// <param name="nMonthLen">月の長さ</param>
    /// <param name="nDayStart">日の開始位置</param>
    /// <param name="nDayLen">日の長さ</param>
    private string MakeDate(string sDateString, int nYearStart, int nYearLen, int nMonthStart, int nMonthLen, int nDayStart, int nDayLen)
    {
        // A value of -1 for a start position leaves its part as spaces of the normal width. The
        // result is always 4+2+2 characters: for example "202405" plus two spaces, or "2024" plus
        // four spaces.
        string sYear = "    ";
        string sMonth = "  ";
        string sDay = "  ";
        if (nYearStart != -1)
        {
            // Callers must pass positions that lie inside the cut string, otherwise Substring
            // throws. Every call in MakeStandardDate matches the layout just checked by its regex.
            sYear = sDateString.Substring(nYearStart, nYearLen);
            //年が２けたの場合、20未満なら20を、それ以外は19を頭につける
            if (sYear.Length == 2)
            {
                // The two-digit year pivot is at 20: "19" becomes "2019", while "20" becomes
                // "1920" and "99" becomes "1999".
                if (Int32.Parse(sYear) < 20)
                {
                    sYear = "20" + sYear;
                }
                else
                {
                    sYear = "19" + sYear;
                }
            }
        }

        if (nMonthStart != -1)
        {
            sMonth = sDateString.Substring(nMonthStart, nMonthLen);
            //月が１けたの場合、０を頭につける
            if (sMonth.Length == 1)
            {
                // Month and day are zero-padded here, so a single-digit "5" from "2024-5-1"
                // becomes "05".
                sMonth = "0" + sMonth;
            }
        }

        if (nDayStart != -1)
        {
            sDay = sDateString.Substring(nDayStart, nDayLen);
            //日が１けたの場合、０を頭につける
            if (sDay.Length == 1)
            {
                sDay = "0" + sDay;
            }
        }

        // The parts are joined in year, month, day order whatever their order in the input, which
        // gives the yyyyMMdd layout.
        StringBuilder sb = new StringBuilder();
        sb.Append(sYear);
        sb.Append(sMonth);
        sb.Append(sDay);

        return sb.ToString();
    }
}
