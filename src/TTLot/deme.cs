/*
 * Deme holds one lottery combination as an sbyte array: five numbers from 1 to 31 for kind 1, six
 * from 1 to 43 otherwise. A -1 in the first slot marks the combination as empty or deleted. All
 * Set overloads funnel into Set(int[]), which range-checks, sorts ascending and rejects duplicates
 * before replacing data, so a successful Set always leaves data sorted. Demes reuses one scratch
 * Deme by writing records straight into data and then calls the predicates IsRenban, IsKigu and
 * IsFind, or ChkHit for prize checking. Dispose only drops the array reference.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TTLot
{
  /// <summary>
  /// 番号クラス
  /// </summary>
  public class Deme : IDisposable
  {
    /// <summary>kind-ミニロトorロト6</summary>
    public int kind;

    /// <summary>maxNo-最大値</summary>
    public int maxNo;

    /// <summary>data-出目</summary>
    public sbyte[] data;

    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public Deme(int[] arg)
    {
      // The kind is inferred from the length alone: exactly 5 means kind 1 with maximum 31; any
      // other length, 6 or not, becomes kind 0 with maximum 43 while data keeps the given length.
      if (arg.Length == 5)
      { // ミニロト
        kind = 1;
        maxNo = 31;
      }
      else
      { // ロト６
        kind = 0;
        maxNo = 43;
      }
      // サイズＧＥＴ
      data = new sbyte[arg.Length];
      // ハードコピー
      for (int i = 0; i < arg.Length; i++) data[i] = (sbyte)arg[i];
    }
    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public Deme(sbyte[] arg)
    {
      if (arg.Length == 5)
      { // ミニロト
        kind = 1;
        maxNo = 31;
      }
      else
      { // ロト６
        kind = 0;
        maxNo = 43;
      }
      // サイズＧＥＴ
      data = new sbyte[arg.Length];
      // ハードコピー
      Array.Copy(arg, data, arg.Length);
    }
    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public Deme(int kind)
    {
      // 仕様を記録
      this.kind = kind;
      // 領域確保
      if (kind == 1)
      {  // ミニロト
        // The size fixed here is what Set compares incoming lengths against.
        data = new sbyte[5];
        maxNo = 31;
      }
      else
      {  // ロト６
        data = new sbyte[6];
        maxNo = 43;
      }
      // データ自動クリア
      for (int i = 0; i < data.Length; i++) data[i] = -1;
    }
    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public Deme()
    {
      // 仕様を記録
      this.kind = 0;
      // 領域確保
      maxNo = 43;
      // データ自動クリア
      data = new sbyte[6];
      // Every slot starts at -1, so IsEnb reports false until a Set succeeds.
      for (sbyte i = 0; i < data.Length; i++) data[i] = -1;
    }
    //--------------------------------
    // 終了処理：管理コード用
    //--------------------------------
    void DisposeManaged()
    {
      // メモリ開放
      data = null;
    }
    //--------------------------------
    // 終了処理：user用
    //--------------------------------
    void DisposeUnmanaged()
    {
      // メモリ開放
      data = null;
    }
    //--------------------------------
    // 出目削除
    //--------------------------------
    public void Del()
    {
      // クリア
      for (int i = 0; i < data.Length; i++) data[i] = -1;
    }
    //--------------------------------
    // 出目登録
    //--------------------------------
    public bool Set(int[] arg)
    {
      bool fc = false;
      // 領域確保
      sbyte[] temp = new sbyte[data.Length];
      // 指定数が一致するか？
      if (temp.Length != arg.Length)
      {
        // A length mismatch returns false with data untouched.
        fc = false;
      }
      else
      {
        // エンコード
        for (int i = 0; i < arg.Length; i++)
        {
          // Each value must lie in 1..maxNo; the first bad one returns false, and data is
          // unchanged because all work happens in temp.
          if (ChkNum(arg[i]))
          {  // 数値チェックＯＫ？
            temp[i] = (sbyte)arg[i];
          }
          else
          {
            // データ制限外
            return false;
          }
        }
        // ソート実行
        Array.Sort(temp);
        // ダブリチェック
        for (int i = 0; i < temp.Length - 1; i++)
        {
          // Sorting puts equal values next to each other, so one pass over neighbours finds any
          // duplicate, e.g. {5,3,5} sorts to {3,5,5} and is rejected.
          if (temp[i] == temp[i + 1])
          {
            // データがダブリ
            return false;
          }
        }
        // 格納
        data = temp;
        // data is replaced only after every check has passed.
        fc = true;
      }
      return fc;
    }
    //--------------------------------
    // 出目登録
    //--------------------------------
    public bool Set(sbyte[] arg, int idx)
    {
      // 領域確保
      int[] temp = new int[data.Length];
      // 一致しか取得
      for (int i = 0; i < data.Length; i++) temp[i] = arg[idx * data.Length + i];
      // Reads record idx from a flat array of back-to-back records, e.g. idx 2 with six numbers
      // reads elements 12 to 17, and validates it through Set, so a record marked -1 fails and
      // data stays as it was.
      bool fc = Set(temp);
      temp = null;
      return fc;
    }
    //--------------------------------
    // 出目登録
    //--------------------------------
    public bool Set(sbyte[] arg)
    {
      // 領域確保
      int[] temp = new int[arg.Length];
      // 型キャスト
      for (int i = 0; i < arg.Length; i++) temp[i] = arg[i];
      bool fc = Set(temp);
      temp = null;
      return fc;
    }
    //--------------------------------
    // 出目登録（文字列）
    //--------------------------------
    public string Set(string strDeme)
    {
      // "1,5,12,20,33,43" の様にカンマ区切り。前後の空白は無視する
      string[] strs = strDeme.Split(',');
      int[] temp = new int[strs.Length];
      for (int i = 0; i < strs.Length; i++)
      {
        // NumberStyles.None accepts digits only, so signs, empty pieces such as in "1,,5", or
        // inner spaces return "NG"; surrounding whitespace, including a trailing carriage return,
        // is trimmed away first.
        if (!int.TryParse(strs[i].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out temp[i])) return "NG";
      }
      // 登録できたらソート済みの出目文字列を返す
      return Set(temp) ? GetString() : "NG";
    }
    //--------------------------------
    // ストリング型出目検証
    //--------------------------------
    public string ChkStrDeme(string strDeme)
    {
      // 作業用の出目で検証するので自分の出目は変わらない
      Deme dm = new Deme(kind);
      // Validation runs on a fresh Deme of the same kind, so this object's numbers are not
      // changed.
      string str = dm.Set(strDeme);
      dm.Dispose();
      return str;
    }
    //--------------------------------
    // データ有効
    //--------------------------------
    public bool IsEnb()
    {
      // 先頭が有効か？
      return (data[0] == -1)
        ? false
        : true;
    }
    //--------------------------------
    // 連番判定
    //--------------------------------
    public bool IsRenban(int ren)
    {
      bool fc = false;
      int curt = ren;   // 今回の最大連番数
      int last = ren;   // 前回までの最大連番数
      int pre = 0;

      // 桁チェック
      if (ren > data.Length) return fc;
      // 値チェック
      curt = 1;
      last = curt;
      // curt is the length of the run currently being counted and last is the longest finished
      // run. This only measures runs correctly when data is in ascending order, as Set leaves it.
      for (pre = 0; pre < data.Length - 1; pre++)
      {
        if (data[pre] + 1 == data[pre + 1])
        {  // 連番 ?
          curt = curt + 1;
        }
        else if (curt > last)
        {
          last = curt;
          curt = 1;
        }
        else
        {
          curt = 1;
        }
      }
      // The final run is compared after the loop. Example {3,4,5,10,11,20}: the runs have lengths
      // 3 and 2, so last is 3, IsRenban(3) is true and IsRenban(4) is false.
      if (curt > last)
      {
        last = curt;
        curt = 1;
      }
      // 指定個数以上連番発見
      fc = (ren <= last) ? true : false;
      // おしまい
      return fc;
    }
    //--------------------------------
    // きぐ判定
    //--------------------------------
    public bool IsKigu(int flgs)
    {
      int even_cnt = 0;
      int odd_cnt = 0;
      bool fc;

      // An empty combination never matches. Bit 1 of flgs matches when every number is odd and bit
      // 2 when every number is even. For example {1,3,5,7,9} with flgs 1 or 3 gives true, and flgs
      // 0 always gives false.
      if (data[0] != -1)
      {
        // 偶数なら even、奇数なら odd_cnt をインクリメント
        foreach (sbyte dt in data)
          if ((dt & 1) != 0) odd_cnt++; else even_cnt++;
        // チェック
        if ((flgs & 1) != 0 && even_cnt == 0)
          // 偶数が無くて奇数のみ
          fc = true;
        else if ((flgs & 2) != 0 && odd_cnt == 0)
          // 奇数が無くて偶数のみ
          fc = true;
        else
          // 奇数も偶数も存在する
          fc = false;
      }
      else
      {
        fc = false;
      }
      return fc;
    }
    //--------------------------------
    // 当選出目に存在するか？
    //--------------------------------
    public bool IsFind(int[] arg)
    {
      // True as soon as any value of arg appears anywhere in data; an empty arg gives false.
      foreach (int tp in arg)
      {
        foreach (sbyte dt in data)
        {
          if (tp == dt)
          {
            return true;
          }
        }
      }
      return false;
    }
    //--------------------------------
    // 当選出目に存在するか？
    //--------------------------------
    public bool IsFind(sbyte[] arg)
    {
      // 領域確保
      int[] temp = new int[arg.Length];
      // 型キャスト
      for (int i = 0; i < arg.Length; i++) temp[i] = arg[i];
      bool fc = IsFind(temp);
      temp = null;
      return fc;
    }
    //--------------------------------
    // 指定出目と同じ内容か？
    //--------------------------------
    public bool IsEqual(Deme dm)
    {
      // 指定出目と重複するか？
      for (int i = 0; i < data.Length; i++)
      {
        // Compares over this object's length, so dm must hold at least as many numbers.
        if (data[i] != dm.data[i])
        {
          return false;
        }
      }
      return true;
    }
    //--------------------------------
    // 番号を文字列に変換
    //--------------------------------
    public string GetString()
    {
      // Each number is written as two digits followed by a comma, and then the last comma is
      // removed, e.g. {1,5,12} gives "01,05,12".
      string str = "";
      // 文字列を結合
      foreach (sbyte dt in data)
        str = str + string.Format("{0:D2},", dt);
      // 最後のカンマ消去
      str = str.Remove(str.Length - 1);
      // おしまい
      return str;
    }
    /// <summary>
    /// 当選チェック
    /// </summary>
    /// <param name="arg">当選出目（末尾はボーナス数字）</param>
    /// <returns>当選等級(1～5)、=0:はずれ</returns>
    public int ChkHit(int[] arg)
    {
      int fc;   // 戻り値
      // arg must be the winning numbers followed by one bonus number. With any other length cnt
      // stays 0 and the result is 0. cnt counts how many main winning numbers appear in data.
      int cnt = 0;  // ヒット数カウンタ
      int i;

      // チェック
      if (arg.Length == data.Length + 1)
      {
        // 数値の一致チェック
        for (i = 0; i < arg.Length - 1; i++)
          foreach (sbyte dt in data)
            if (arg[i] == dt)
              cnt++;
      }

      // 当たり判定
      if (kind == 1)
      {  // ミニロト
        // Kind 1: 5 hits gives grade 1, 4 hits plus the bonus gives 2, 4 hits gives 3, and 3 hits
        // gives 4.
        switch (cnt)
        {
          case 3:
            fc = 4;
            break;
          case 4: // ボーナスあり？
            fc = 3;
            foreach (sbyte dt in data)
            {
              if (arg[arg.Length - 1] == dt)
              {
                fc = 2;
                break;
              }
            }
            break;
          case 5:
            fc = 1;
            break;
          default:
            fc = 0;
            break;
        }
      }
      else  // ロト6
      {
        // Kind 0: 6 hits gives grade 1, 5 hits plus the bonus gives 2, 5 gives 3, 4 gives 4, and 3
        // gives 5. For example, data {1,2,3,4,5,6} against {1,2,3,4,5,40,6} has 5 hits, and bonus
        // 6 is held, so the grade is 2.
        switch (cnt)
        {
          case 3:
            fc = 5;
            break;
          case 4:
            fc = 4;
            break;
          case 5: // ボーナスあり？
            fc = 3;
            foreach (sbyte dt in data)
            {
              if (arg[arg.Length - 1] == dt)
              {
                fc = 2;
                break;
              }
            }
            break;
          case 6:
            fc = 1;
            break;
          default:
            fc = 0;
            break;
        }
      }
      return fc;
    }
    //--------------------------------
    // 選択肢のチェック
    //--------------------------------
    public int ChkHit(sbyte[] arg)
    {
      // 領域確保
      int[] temp = new int[arg.Length];
      // データコピー
      for (int i = 0; i < arg.Length; i++) temp[i] = arg[i];
      int fc = ChkHit(temp);
      temp = null;
      return fc;
    }
    //--------------------------------
    // 数値チェック
    //--------------------------------
    public bool ChkNum(int num)
    {
      // Valid numbers are 1 through maxNo inclusive.
      bool fc;
      int max;

      // 最大値をGET
      max = maxNo;
      // データの有効性
      fc = ((num > 0) && (num <= max)) ? true : false;
      return fc;
    }
    //--------------------------------
    // データのソート
    //--------------------------------
    public void Sort()
    {
      // Sorts in place with no duplicate or range check.
      Array.Sort(data);
    }
    //--------------------------------
    // 出目を数値と見なして戻す
    //--------------------------------
    public double GetDemeNum()
    {
      int i;
      double num;

      // Treats each number as two decimal digits with the last slot least significant, e.g.
      // {1,5,12,20,33,43} gives 10512203343. Because every number is below 100, comparing keys
      // orders sorted combinations lexicographically.
      double w = 1;
      num = 0;
      for (i = data.Length - 1; i >= 0; i--)
      {
        num = num + data[i] * w;
        w = w * 100;
      }
      return num;
    }
    //--------------------------------
    // データ複製
    //--------------------------------
    public Deme Clone()
    {
      // The copy goes through Set, so a clone of an empty or invalid combination fails validation
      // and stays all -1.
      Deme dm;

      // 番号オブジェクトを生成
      dm = new Deme(kind);
      // データをコピー
      dm.Set(data);
      // 返却
      return dm;
    }
    //--------------------------------
    // おしまい
    //--------------------------------
    #region IDisposable メンバ

    protected virtual void Dispose(bool disposing)
    {
      // Both branches only drop the data reference; afterwards any member that reads data throws
      // NullReferenceException.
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
