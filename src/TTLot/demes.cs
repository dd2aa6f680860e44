/*
 * Demes stores many combinations of one kind back to back in the flat array list, size entries
 * each, with count records in use. A record is deleted by writing -1 into its first slot. The
 * filter methods only mark records this way and return how many marks they made; Clean must run
 * afterwards to compact list and lower count. Each filter copies records straight into one scratch
 * Deme's data and reuses Deme's predicates. SelectRandom and Sort reorder whole records by record
 * index. Load fills the list from text lines through Add(string).
 */
using System;
using System.Text;
using System.IO;

namespace TTLot
{
  /// <summary>
  /// 出目クラス
  /// </summary>
  public class Demes : IDisposable
  {
    /// <summary>kind-ミニロトorロト6</summary>
    public int kind;

    /// <summary>size-１出目数</summary>
    public int size;

    /// <summary>maxNo-最大値</summary>
    public int maxNo;

    /// <summary>list-出目リスト</summary>
    public sbyte[] list;

    /// <summary>count-登録数</summary>
    public int count;

    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public Demes(int kind)
    {
      // A throwaway Deme of the same kind supplies size and maxNo, so both classes agree on them.
      Deme dm = null;
      // 変数リセット
      dm = new Deme(kind);
      this.kind = kind;
      size = dm.data.Length;
      maxNo = dm.maxNo;
      list = new sbyte[0];
      count = 0;
      dm.Dispose();
    }
    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public Demes()
    {
      // 変数リセット
      kind = 0;
      // Matches the parameterless Deme: kind 0, six numbers, maximum 43.
      size = 6;
      maxNo = 43;
      list = new sbyte[0];
      count = 0;
    }
    //--------------------------------
    // 終了処理：管理コード用
    //--------------------------------
    void DisposeManaged()
    {
      // メモリ開放
      list = null;
    }
    //--------------------------------
    // 終了処理：user用
    //--------------------------------
    void DisposeUnmanaged()
    {
      // メモリ開放
      list = null;
    }
    //--------------------------------
    // リスト追加
    //--------------------------------
    public string Add(string strDeme)
    {
      string fc;
      Deme dm = null;

      // Parsing and validation happen in Deme.Set(string), so only sorted, duplicate-free
      // combinations are stored, and the normalized string or "NG" is returned.
      fc = null;
      // 番号オブジェクトを生成
      dm = new Deme(kind);
      // データ有効性検証
      fc = dm.Set(strDeme);
      // データリスト追加
      if ((string.Compare(fc, "NG") != 0) && (Add(dm) == false))
      {
        fc = "NG";
      }
      dm.Dispose();
      return fc;
    }
    //--------------------------------
    // リスト追加
    //--------------------------------
    public bool Add(Deme deme)
    {
      bool fc = false;

      if (kind == deme.kind)
      {
        // Each add reallocates list one record larger, which costs a copy of the whole array.
        Resize(count + 1);
        // Only the kind is checked; the numbers are stored as the Deme currently holds them.
        Copy(deme.data, 0, list, count);
        count++;
        fc = true;
      }
      return fc;
    }
    //--------------------------------
    // リスト追加
    //--------------------------------
    public bool Add(int[] arg)
    {
      bool fc = false;

      // Only the length is checked; values are cast to sbyte without range, duplicate or order
      // checks.
      if (arg.Length == size)
      {
        Resize(count + 1);
        int idx = count * size;
        for (int i = 0; i < arg.Length; i++)
        {
          list[idx + i] = (sbyte)arg[i];
        }
        count++;
        fc = true;
      }
      return fc;
    }
    //--------------------------------
    // リストの一時削除
    //--------------------------------
    public bool Del(int listNo)
    {
      // Marks record listNo as deleted without changing count or the array length; listNo is not
      // checked against count.
      bool fc;
      int pos;

      // データチェック
      pos = listNo * size;
      // データを無効にする
      list[pos] = -1;
      fc = true;

      return fc;
    }
    //--------------------------------
    // 文字列を取得
    //--------------------------------
    public string GetString(int listNo)
    {
      // The record is loaded through Deme.Set, so it is validated again before being formatted.
      Deme dm = null;
      string strTp = null;

      // 番号オブジェクトを生成
      dm = new Deme(kind);
      // 出目取得
      dm.Set(list, listNo);
      // 出目文字列取得
      strTp = dm.GetString();
      dm.Dispose();
      return strTp;
    }
    //--------------------------------
    // 出目リストのクリア
    //--------------------------------
    public void Clear()
    {
      // リスト領域を再確保
      Resize(0);
      // カウンタもリセット
      count = 0;
      // メモリの断片化解消
      GC.Collect();
    }
    //--------------------------------
    // リスト詰め
    //--------------------------------
    public int Clean()
    {
      // Compacts marked records in one pass. idx reads each record and add is the next write
      // position, so surviving records keep their order. Example with size 6 and records A, X, B
      // where X is marked: A stays, X lowers count to 2, and B moves to elements 6 to 11. It
      // assumes list holds exactly count records on entry.
      int idx;   // 読み込みデータポインタ
      int add;   // 書き込みデータポインタ
      int i;

      add = 0;
      for (idx = 0; idx < list.Length; idx = idx + size)
      {
        if (list[idx] != -1)
        {  // 有効データ ?
          if (idx != add)
          { // 書き込み位置が違う？
            for (i = 0; i < size; i++)
            {  // 詰めコピー
              list[add + i] = list[idx + i];
            }
          }
          add = add + size;
        }
        else
        {
          // 削除
          count = count - 1;
        }
      }
      // 詰めた後の残りを切り捨て
      Resize(count);
      // メモリの断片化解消
      GC.Collect();
      return count;
    }
    //--------------------------------
    // 連番削除
    //--------------------------------
    public int DelRenban(int ren)
    {
      // The scratch Deme is filled directly rather than through Set, so each record is tested
      // exactly as stored, including one already marked -1.
      const bool fc = true;  // チェック内容
      int i, n;
      Deme dm = null;
      int dnum = 0;

      // 番号オブジェクトを生成
      dm = new Deme(kind);
      // リストを動作
      for (n = 0; n < list.Length; n = n + size)
      {
        // 番号オブジェクトにセット
        for (i = 0; i < size; i++) dm.data[i] = list[n + i];
        // 連番チェック実施
        if (dm.IsRenban(ren) == fc)
        {  // 指定されている ?
          // 削除
          list[n] = -1;
          dnum++;
        }
      }
      dm.Dispose();
      return dnum;

    }
    //--------------------------------
    // 連番残し
    //--------------------------------
    public int LeaveRenban(int ren)
    {
      int i, n;
      Deme dm = null;
      int dnum = 0;

      // 番号オブジェクトを生成
      dm = new Deme(kind);
      // リストを動作
      for (n = 0; n < list.Length; n = n + size)
      {
        // 番号オブジェクトにセット
        for (i = 0; i < size; i++) dm.data[i] = list[n + i];
        // 連番チェック実施
        if (dm.IsRenban(ren) == false)
        {  // 指定されていない ?
          // 削除
          list[n] = -1;
          dnum++;
        }
      }
      dm.Dispose();
      return dnum;
    }
    //--------------------------------
    // きぐ削除
    //--------------------------------
    public int DelKigu(int flgs)
    {
      const bool fc = true;  // チェック内容
      int i, n;
      Deme dm = null;
      int dnum = 0;

      // Zero means no odd/even filter, so nothing is marked.
      if (flgs == 0) return dnum;
      // 番号オブジェクトを生成
      dm = new Deme(kind);
      // リストを動作
      for (n = 0; n < list.Length; n = n + size)
      {
        // 番号オブジェクトにセット
        for (i = 0; i < size; i++) dm.data[i] = list[n + i];
        // 奇数偶数チェック実施
        if (dm.IsKigu(flgs) == fc)
        {  // 指定されている ?
          // 削除
          list[n] = -1;
          dnum++;
        }
      }
      dm.Dispose();
      return dnum;
    }
    //--------------------------------
    // 指定出目削除
    //--------------------------------
    public int DelIncludeNum(bool[] arg)
    {
      const bool fc = true;  // チェック内容
      int i, n, j;
      Deme dm = null;
      int[] nums = null;
      int dnum = 0;

      // 番号リストを生成
      nums = new int[0];
      j = 0;
      // Turns flags into numbers, index i becoming i+1, e.g. flags set at 0 and 6 give {1,7}; any
      // record holding 1 or 7 is then marked.
      for (i = 0; i < arg.Length; i++)
      {
        // 削除する出目のみ追加する
        if (arg[i] == fc)
        {
          Array.Resize(ref nums, j + 1);
          nums[j] = i + 1;  // 出目データを登録
          j++;
        }
      }
      // 指定がある時のみ判定
      if (j > 0)
      {
        // 番号オブジェクトを生成
        dm = new Deme(kind);
        // リストを動作
        for (n = 0; n < list.Length; n = n + size)
        {
          // 番号オブジェクトにセット
          for (i = 0; i < size; i++) dm.data[i] = list[n + i];
          // 選択出目から存在をチェック
          if (dm.IsFind(nums) == fc)
          {  // 指定されている ?
            // 削除
            list[n] = -1;
            dnum++;
          }
        }
        dm.Dispose();
      }
      // 領域削除
      nums = null;
      return dnum;
    }
    //--------------------------------
    // 指定出目を残す
    //--------------------------------
    public int LeaveIncludeNum(bool[] arg)
    {
      // Same flag-to-number mapping as DelIncludeNum, but marks records containing none of the
      // chosen numbers, so only those with at least one survive; with no flags set nothing is
      // marked.
      const bool fc = true;  // チェック内容
      int i, n, j;
      Deme dm = null;
      int[] nums = null;
      int dnum = 0;

      // 番号リストを生成
      nums = new int[0];
      j = 0;
      for (i = 0; i < arg.Length; i++)
      {
        // 残す出目のみ追加する
        if (arg[i] == fc)
        {
          Array.Resize(ref nums, j + 1);
          nums[j] = i + 1;  // 出目データを登録
          j++;
        }
      }
      // 指定がある時のみ判定
      if (j > 0)
      {
        // 番号オブジェクトを生成
        dm = new Deme(kind);
        // リストを動作
        for (n = 0; n < list.Length; n = n + size)
        {
          // 番号オブジェクトにセット
          for (i = 0; i < size; i++) dm.data[i] = list[n + i];
          // 選択出目から存在をチェック
          if (dm.IsFind(nums) == false)
          {  // 指定されていない ?
            // 削除
            list[n] = -1;
            dnum++;
          }
        }
        dm.Dispose();
      }
      // 領域削除
      nums = null;
      return dnum;
    }
    //--------------------------------
    // リストから同じ番号を削除
    //--------------------------------
    public int DelDemeList(Demes demes)
    {
      const bool fc = true;  // チェック内容
      int i, n, j;
      int dnum = 0;

      // For each record of demes, this list is scanned up to count, and the first exact match is
      // marked before the scan stops. A marked copy no longer matches, so listing a combination
      // twice in demes marks two copies here. demes must use the same size.
      if (demes.count <= 0) return dnum;
      // リストを動作
      for (n = 0; n < demes.count * size; n = n + size)
      {
        for (j = 0; j < count * size; j = j + size) {
          // 番号を比較
          bool compFc = true;
          for (i = 0; i < size; i++) {
            if (demes.list[n + i] != list[j + i]) {
              compFc = false;
              break;
            }
          }
          if (compFc == fc) {  // 指定されている ?
            // 削除
            list[j] = -1;
            dnum++;
            break;
          }
        }
      }
      return dnum;
    }
    //--------------------------------
    // ランダム抽出
    //--------------------------------
    public int SelectRandom(int lists)
    {
      int i, j;
      sbyte[] listTp = null;
      TTCalc clcObj = null;

      clcObj = new TTCalc();
      // Only when more records exist than requested. It draws random indices from 0 to count-1 and
      // copies each valid one into a new array. The source slot is marked so it cannot be drawn
      // twice, and records already marked are skipped. The result replaces list, and count becomes
      // lists, then it is sorted. Otherwise the list is left as it was.
      if (count > lists)
      {  // 足りてる?
        // 領域確保
        listTp = new sbyte[lists * size];
        // 出目決定
        i = 0;
        while (i < lists)
        {
          j = clcObj.RandomData(count - 1);
          if (list[j * size] != -1) {  // データ有効ならコピー
            Copy(list, j, listTp, i);
            list[j * size] = -1;
            i++;
          }
        }
        // コピー
        list = null;
        list = listTp;
        count = i;
        Sort();
      }
      return count;
    }
    //--------------------------------
    // リスト整列
    //--------------------------------
    public void Sort()
    {
      // Bubble sort on GetDemeNum keys; after each pass the largest remaining record has reached
      // the end, so last shrinks by one. Swaps go through the one-record buffer tp.
      int i, j;
      int last;
      sbyte[] tp = null;

      // サイズ確保
      tp = new sbyte[size];
      // ソートを開始
      last = count;
      for (j = 0; j < count - 1; j++)
      {
        for (i = 0; i < last - 1; i++)
        {
          // 大小比較
          if (GetDemeNum(i) > GetDemeNum(i + 1))
          {
            // 入数
            Copy(list, i, tp, 0);
            Copy(list, i + 1, list, i);
            Copy(tp, 0, list, i + 1);
          }
        }
        last--;
      }
    }
    //--------------------------------
    // 選択肢のチェック
    //--------------------------------
    public string[] ChkHit(int[] arg)
    {
      string str;
      int i;
      Deme dm = null;
      string[] sArg = null;

      str = null;
      sArg = new string[0];
      dm = new Deme(kind);
      for (i = 0; i < count; i++)
      {
        // Each record is reloaded through Set and graded with Deme.ChkHit. arg must end with the
        // bonus number. Each record with grade above zero adds a line such as "2等
        // 01,05,12,20,33,43".
        dm.Set(list, i);
        // 当選等級を取得
        int lct = dm.ChkHit(arg);
        if (lct > 0)
        {
          // 文字列を生成
          str = string.Format("{0:D}", lct);
          str = str + "等  ";
          str = str + GetString(i);
          // リサイズ
          int n = sArg.Length; 
          Array.Resize(ref sArg, n + 1);
          sArg[n] = str; 
        }
      }
      dm.Dispose();
      return sArg;
    }
    //--------------------------------
    // 数値チェック
    //--------------------------------
    public bool ChkNum(int num)
    {
      // Same 1..maxNo rule as Deme.ChkNum.
      bool fc;
      int max;

      // 最大値をGET
      max = maxNo;
      // データの有効性
      fc = ((num > 0) && (num <= max)) ? true : false;
      return fc;
    }
    //--------------------------------
    // ストリング型出目検証
    //--------------------------------
    public string ChkStrDeme(string strDeme)
    {
      Deme dm = null;
      string str = null;

      // 出目オブジェクト生成
      dm = new Deme(kind);
      // 出目文字列リストチェック
      str = dm.ChkStrDeme(strDeme);
      // 出目オブジェクト破棄
      dm.Dispose();
      return str;
    }
    //--------------------------------
    // ファイル読み込み
    //--------------------------------
    public bool Load(FileStream fp)
    {
      bool fc;
      const string fcName = "NG"; // 状態表示
      string stTp = null;

      if (fp != null)
      {
        fc = true;
        // fp never changes inside the loop, so it exits only through the breaks: an empty line or
        // end of file, where GetLine returns "", or the first "NG".
        while (fp != null)
        {
          // 文字列取得
          stTp = TTFile.GetLine(fp);
          if (string.Compare(stTp, "") != 0)
          {  // データ終了かどうか
            // データファイル上はＮＧで、追加時は１件でもＮＧなら中止
            if (string.Compare(Add(stTp), fcName) == 0)
            {
              // Records added before the failing line stay in the list.
              fc = false;
              break;
            }
          }
          else
          {
            break;
          }
        }
      }
      else
      {
        fc = false;
      }
      return fc;
    }
    //--------------------------------
    // リスト数を再確保
    //--------------------------------
    void Resize(int count)
    {
      // The parameter is a record count that shadows the field; Array.Resize keeps the leading
      // elements and truncates when shrinking.
      Array.Resize(ref list, count * size);
    }
    //--------------------------------
    // データコピー
    //--------------------------------
    void Copy(sbyte[] sAry, int sIdx, sbyte[] oAry, int oIdx)
    {
      int i;

      // Indices are given in records, e.g. record 2 with size 6 starts at element 12.
      sIdx = sIdx * size;
      oIdx = oIdx * size;
      for (i = 0; i < size; i++)
      {
        oAry[oIdx + i] = sAry[sIdx + i];
      }
    }
    //--------------------------------
    // 指定出目を数値と見なす
    //--------------------------------
    double GetDemeNum(int idx)
    {
      int i;
      double w, num;

      // Moves idx to the record's last element and reads backwards with weights 1, 100, 10000 and
      // so on, giving the same key as Deme.GetDemeNum, e.g. {1,2,3,4,5} gives 102030405.
      idx = (idx + 1) * size - 1;
      num = 0;
      w = 1;
      for (i = 0; i < size; i++)
      {
        num = num + w * list[idx - i];
        w = w * 100;
      }
      return num;
    }
    //--------------------------------
    // おしまい
    //--------------------------------
    #region IDisposable メンバ
    protected virtual void Dispose(bool disposing)
    {
      if (disposing) DisposeManaged();
      else DisposeUnmanaged();
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
