/*
 * TTCalc wraps a Random instance for drawing record indices and provides static conversions
 * between millimetres, inches and pixels at a given DPI. Demes.SelectRandom creates one instance
 * per call and uses only RandomData.
 */
using System;


namespace TTLot
{
  /// <summary>
  /// 各種計算クラス
  /// </summary>
  class TTCalc : IDisposable
  {
    private Random randObj; // 乱数オブジェクト

    //--------------------------------
    // コンストラクタ
    //--------------------------------
    public TTCalc()
    {
      // 変数リセット
      randObj = new Random();
    }
    //--------------------------------
    // 終了処理：管理コード用
    //--------------------------------
    void DisposeManaged()
    {
      // メモリ開放
      IDisposable dsb = randObj as IDisposable;
      if (dsb != null) dsb.Dispose();
    }
    //--------------------------------
    // 終了処理：user用
    //--------------------------------
    void DisposeUnmanaged() 
    {
      // メモリ開放
      IDisposable dsb = randObj as IDisposable;
      if (dsb != null) dsb.Dispose();
    }
    /// <summary>
    /// ランダムデータ生成
    /// </summary>
    /// <param name="max">最大数</param>
    /// <returns>値</returns>
    public int RandomData(int max)
    {
      double num;
      // 値を生成
      num = max * 10 * randObj.NextDouble();
      // 四捨五入
      num = num + 5.0;
      num = num / 10.0;
      // 切り捨て（最大値にて損した気分を解消する）
      if (num > max) num = max;
      // return
      return (int)(num);
    }
    //--------------------------------
    // mmをインチに変換
    //--------------------------------
    static public float MmToInch(float mmData)
    {
      float flVal;
      // mmからインチに変換
      flVal = mmData / 25.4f;
      // return
      return flVal;
    }
    //--------------------------------
    // DPIから１pixあたりのMMを計算する
    //--------------------------------
    static public float DpiToPixMm(int dpi)
    {
      float flVal;
      // 一pixあたりのサイズを計算
      flVal = 25.4f / dpi;
      // return
      return flVal;
    }
    //--------------------------------
    // DPIから指定mmのpix数を計算する
    //--------------------------------
    static public int GetPixMmDpi(float mmData, int dpi)
    {
      int nowPix;
      // pix数を計算
      nowPix = (int)(mmData / DpiToPixMm(dpi));
      // return
      return nowPix;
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
