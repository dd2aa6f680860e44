/*
 * Static helpers for line-based UTF-8 text on a FileStream, plus checks on the current directory
 * and folders. SetLine ends each line with a single LF byte, and GetLine reads byte by byte up to
 * the next LF. Because GetLine returns "" both for an empty line and at end of file, callers such
 * as Demes.Load stop at either. SaveLines opens or creates the file, truncates it, writes every
 * line and then closes it.
 */
using System;
using System.Text;
using System.IO;

namespace TTLot
{
  /// <summary>
  /// ファイルアクセスクラス
  /// </summary>
  class TTFile
  {
    //--------------------------------
    // 書き込み
    //--------------------------------
    static public void Write(FileStream fp, string stData)
    {
      byte[] bdat = null;

      // エンコードして書き込み
      bdat = Encoding.UTF8.GetBytes(stData);
      // Writes the text with no line ending and without a UTF-8 byte order mark.
      fp.Write(bdat, 0, bdat.Length);
    }
    //--------------------------------
    // 一行書き込み
    //--------------------------------
    static public void SetLine(FileStream fp, string stData)
    {
      byte[] bdat = null;

      // データ書き込み
      bdat = Encoding.UTF8.GetBytes(stData);
      fp.Write(bdat, 0, bdat.Length);
      // 改行書き込み
      Array.Resize(ref bdat, 2);
      bdat[0] = 0x0A;
      fp.Write(bdat, 0, 1);
    }
    //--------------------------------
    // 一行読み込み
    //--------------------------------
    static public string GetLine(FileStream fp)
    {
      MemoryStream ms = new MemoryStream();
      int bt;

      // 改行(LF)かファイル終端まで読み込み。ファイル終端では "" を返す
      while ((bt = fp.ReadByte()) != -1 && bt != 0x0A) ms.WriteByte((byte)bt);
      // Decoding after all bytes are collected keeps multi-byte UTF-8 characters intact.
      return Encoding.UTF8.GetString(ms.ToArray());
    }
    //--------------------------------
    // オープン（無ければ新規作成）
    //--------------------------------
    static public FileStream OpenOrNew(string strFileName)
    {
      // 開けない時は null
      try
      {
        // Opens an existing file or creates a new one for reading and writing; any failure gives
        // null, and the caller must close the stream.
        return new FileStream(strFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
      }
      catch (Exception)
      {
        return null;
      }
    }
    //--------------------------------
    // 全行書き込み（ファイルは置き換え）
    //--------------------------------
    static public bool SaveLines(string strFileName, string[] lines)
    {
      FileStream fp = OpenOrNew(strFileName);

      // 書き込めない時は false
      if (fp == null) return false;
      // Truncates first so that shorter new content leaves no tail of the old file.
      fp.SetLength(0);
      foreach (string line in lines) SetLine(fp, line);
      Close(fp);
      return true;
    }
    //--------------------------------
    // クローズ
    //--------------------------------
    static public void Close(FileStream fp)
    {
      fp.Close();
    }
    //--------------------------------
    // カレントディレクトリ
    //--------------------------------
    static public string GetCurrentDir()
    {
      string mydocPath;
      mydocPath = Directory.GetCurrentDirectory();
      return mydocPath;
    }
    //--------------------------------
    // ディレクトリ存在チェック
    //--------------------------------
    static public bool ChkDir(string strAbsFolderName)
    {
      bool fc;
      fc = Directory.Exists(strAbsFolderName);
      return fc;
    }
    //--------------------------------
    // ディレクトリ作成
    //--------------------------------
    static public void MakeDir(string strAbsFolderName)
    {
      Directory.CreateDirectory(strAbsFolderName);
    }
  }
}
