/*
 * Holds the working settings for one lottery kind: the work folder and file paths, the filter
 * options and two empty combination lists. The constructor that takes a kind picks a subfolder
 * under the current directory and a number range. Kind 1 gets 31 numbers and any other value gets
 * 43. It creates the folder when it is absent, then fills in default filter values and makes
 * BuyList and DelList of the same kind. The parameterless constructor leaves every field at its
 * language default, so the arrays and lists stay null. IsEnableNumDel and IsEnableNumLeave report
 * whether any number flag is set, and SetKuti and SetKeizoku store clamped values.
 */
namespace TTLot
{
  /// <summary>
  /// システム見本用情報
  /// </summary>
  public class TTSysInfo
  {
    /// <summary>first-初起動か？</summary>
    public bool first;

    /// <summary>enable-１件でも抽出済みか？</summary>
    public bool enable;

    /// <summary>kuti-口数</summary>
    public int kuti;

    /// <summary>keizoku-当選継続回数</summary>
    public int keizoku;

    /// <summary>kind-種類</summary>
    public int kind;

    /// <summary>numDel-指定番号数削除チェック</summary>
    public bool[] numDel;

    /// <summary>numLeave-指定番号数残しチェック</summary>
    public bool[] numLeave;

    /// <summary>renbanDelChk-連番削除チェック</summary>
    public bool renbanDelChk;

    /// <summary>renbanDel-連番削除</summary>
    public int renbanDel;

    /// <summary>renbanLeaveChk-連番残しチェック</summary>
    public bool renbanLeaveChk;

    /// <summary>renbanLeave-連番残し</summary>
    public int renbanLeave;

    /// <summary>kigu-奇数偶数削除チェック(0:なし、1:奇数のみ、2:偶数のみ、3:偶奇削除)</summary>
    public int kigu;

    /// <summary>delChk-当選出目排除</summary>
    public bool delChk;

    /// <summary>randomChk-ランダム抽出チェック</summary>
    public bool randomChk;

    /// <summary>randomNum-ランダム選択数</summary>
    public int randomNum;

    /// <summary>strFileNameBuyDeme-買い目系ファイル名</summary>
    public string strFileNameBuyDeme;

    /// <summary>strFileNameDelDeme-削除目系ファイル名</summary>
    public string strFileNameDelDeme;

    /// <summary>strFileNameSys-システムファイル名</summary>
    public string strFileNameSys;

    /// <summary>strDefFolder-作業ファイル置き場</summary>
    public string strDefFolder;

    /// <summary>strsSortFilter-抽出条件</summary>
    public string[] strsSortFilter;

    /// <summary>BuyList-選択出目</summary>
    public Demes BuyList;

    /// <summary>DelList-今回排除出目</summary>
    public Demes DelList;

    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public TTSysInfo(int kind)
    {
      string str = null;
      int i;
      int maxNo;

      strsSortFilter = null;
      // The base path is the process's current directory, so the work folder follows whatever
      // directory the program was started from.
      str = TTFile.GetCurrentDir();
      // ミニロトorロト６
      if (kind == 1)
      {
        // Only kind 1 selects the LotMin folder with numbers 1 to 31; every other kind value falls
        // through to LotSix with 43.
        str = str + @"\LotMin\";
        // maxNo sizes numDel and numLeave so that flag index i stands for number i+1, the mapping
        // Demes.DelIncludeNum and LeaveIncludeNum use.
        maxNo = 31;
      }
      else
      {
        str = str + @"\LotSix\";
        maxNo = 43;
      }
      // 作業フォルダチェック
      if (TTFile.ChkDir(str) == false)
      {
        // 作業フォルダ作成
        TTFile.MakeDir(str);
        // first is true only when this constructor had to create the folder itself.
        first = true;
      }
      else
      {
        first = false;
      }
      // 一回も使われていない
      enable = false;
      // 種類
      this.kind = kind;
      // 口数
      kuti = 1;
      // 当選継続回数
      keizoku = 1;
      // ファイル置き場
      strDefFolder = str;
      // ファイル名
      strFileNameBuyDeme = str + "BuyList";
      strFileNameDelDeme = str + "DelList";
      // The three file names are the folder path plus fixed base names with no extension.
      strFileNameSys = str + "SysData";
      // 削除番号数
      numDel = new bool[maxNo];
      for (i = 0; i < numDel.Length; i++) numDel[i] = false;
      // 残し番号数
      numLeave = new bool[maxNo];
      for (i = 0; i < numLeave.Length; i++) numLeave[i] = false;
      // 連番削除設定
      renbanDelChk = true;
      // With the check on, Demes.DelRenban marks any combination whose longest run of consecutive
      // numbers is 4 or more, for example 10,11,12,13.
      renbanDel = 4;
      // 連番残し設定
      renbanLeaveChk = false;
      renbanLeave = 2;
      // 奇数偶数削除
      kigu = 3;
      // 当選出目排除
      delChk = false;
      // ランダム抽出
      randomChk = true;
      // Default size used when picking combinations at random.
      randomNum = 10;
      // 抽出条件
      strsSortFilter = new string[5] { "奇数/偶数削除", "連番削除", "連番残し", "指定番号削除", "指定番号残し"};
      // 出目リスト
      BuyList = new Demes(kind);
      // Both lists share the kind, so their per-combination size and maximum number match the flag
      // arrays above.
      DelList = new Demes(kind);
    }
    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public TTSysInfo() { }
    //--------------------------------
    // 数値削除指定が有効か
    //--------------------------------
    public bool IsEnableNumDel()
    {
      // Stops at the first set flag; an all-false or empty array gives false.
      bool fc = false;
      // 指定数削除に指定があるか？
      foreach (bool tpb in numDel)
      {
        if (tpb == true)
        {  // 指定あり
          fc = true;
          break;
        }
      }
      return fc;
    }
    //--------------------------------
    // 数値残し指定が有効か
    //--------------------------------
    public bool IsEnableNumLeave()
    {
      // Same scan as IsEnableNumDel, over the keep flags.
      bool fc = false;
      // 指定数残し数に指定があるか？
      foreach (bool tpb in numLeave)
      {
        if (tpb == true)
        {  // 指定あり
          fc = true;
          break;
        }
      }
      return fc;
    }
    //--------------------------------
    // 口数の設定
    //--------------------------------
    public int SetKuti(int n)
    {
      // 範囲チェック
      if (n < 1) n = 1;
      else if (n > 10) n = 10;
      // 設定
      kuti = n;
      // Clamps into 1 to 10 before storing, e.g. 0 becomes 1 and 12 becomes 10, and returns the
      // stored value so the caller can show what was actually kept.
      return n;
    }
    //--------------------------------
    // 継続回数の設定
    //--------------------------------
    public int SetKeizoku(int n)
    {
      // 範囲チェック
      if (n < 1) n = 1;
      else if (n > 5) n = 5;
      // 設定
      keizoku = n;
      // Same clamping pattern with a range of 1 to 5, e.g. 7 is stored and returned as 5.
      return n;
    }
  }
}
