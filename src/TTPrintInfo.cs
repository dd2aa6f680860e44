/*
 * Renders mark sheets into an 85 by 160 mm bitmap at 600 dpi. PrintNew starts a list and draws up
 * to five entries, one per block. PrintNext then draws each following group of five until the last
 * entry clears flgNextPrn. MarkNum places every mark from the millimetre values in markInfo, and
 * block 5 holds kuti and keizoku.
 */
using System;
using System.Drawing;
using TTLot;

public class TTPrintInfo
{
    /// <summary>
    /// Millimetres: 0 left offset, 1 top offset, 2 column pitch, 3 row pitch, 4 mark width, 5 mark
    /// height, 6 extra gap between blocks.
    /// </summary>
    public float[] markInfo;
    public float[] markInfoIni;
    public Bitmap prnImg;
    public bool flgFirstTest;
    public Demes list;
    public int nowListNo;
    public bool flgNextPrn;
    public string strFileName;
    public int kuti, keizoku;

    public TTPrintInfo()
    {
        markInfo = new float[7] { 0, 37.10F, 6.33F, 4.18F, 4, 1, 0 };
        markInfoIni = new float[7] { 0, 37.10F, 6.33F, 4.18F, 4.3F, 1.3F, 0 };
        // SetResolution lets the inch-based drawing in MarkNum and DrawPage map onto 600 dpi
        // pixels.
        prnImg = new Bitmap(TTCalc.GetPixMmDpi(85, 600), TTCalc.GetPixMmDpi(160, 600));
        prnImg.SetResolution(600, 600);

        Graphics drawImage = Graphics.FromImage(prnImg);
        RectangleF drawArea = drawImage.VisibleClipBounds;
        drawImage.FillRectangle(Brushes.White, drawArea);
        drawImage.Dispose();

        string path = TTFile.GetCurrentDir();
        strFileName = path + "\\" + "PrnSys";
    }

    /// <summary>
    /// An array longer than seven makes Array.Copy throw; a shorter one leaves the remaining values
    /// unchanged.
    /// </summary>
    public bool SetAdjs(float[] markInfo)
    {
        Array.Copy(markInfo, this.markInfo, markInfo.Length);
        return true;
    }
    public void AdjsIni()
    {
        Array.Copy(markInfoIni, markInfo, markInfo.Length);
    }

    // 印刷画像を解像度どおりの実寸で描画する（Mono は 600 dpi を無視して拡大するため）
    public void DrawPage(Graphics g)
    {
        g.PageUnit = GraphicsUnit.Inch;
        g.DrawImage(prnImg, 0, 0, prnImg.Width / prnImg.HorizontalResolution, prnImg.Height / prnImg.VerticalResolution);
    }

    public bool PrintNew(Demes listDeme, int kuti, int keizoku)
    {
        int i;
        Deme deme = null;
        list = listDeme;
        nowListNo = 0;
        this.kuti = kuti;
        this.keizoku = keizoku;
        flgNextPrn = true;

        Graphics drawImage = Graphics.FromImage(prnImg);
        RectangleF drawArea = drawImage.VisibleClipBounds;
        drawImage.FillRectangle(Brushes.White, drawArea);
        drawImage.Dispose();

        deme = new Deme(list.kind);
        // Blocks 0 to 4 take one entry each; reaching index count - 1 clears flgNextPrn and stops.
        for (i = 0; i < 5; i++)
        {
            deme.Set(list.list, i);
            MarkDeme(i, deme);
            if (i == list.count - 1)
            {
                flgNextPrn = false;
                break;
            }
        }
        if (deme != null)
            deme.Dispose();
        // After a full page i is 5, so PrintNext resumes at entry 5.
        nowListNo = i;

        MarkKutiKeizoku();
        return true;
    }

    public bool PrintNext()
    {
        int i;
        Deme deme = null;

        Graphics drawImage = Graphics.FromImage(prnImg);
        RectangleF drawArea = drawImage.VisibleClipBounds;
        drawImage.FillRectangle(Brushes.White, drawArea);
        drawImage.Dispose();

        deme = new Deme(list.kind);
        for (i = 0; i < 5; i++)
        {
            deme.Set(list.list, nowListNo + i);
            MarkDeme(i, deme);
            if (i + nowListNo == list.count - 1)
            {
                flgNextPrn = false;
                break;
            }
        }

        if (deme != null)
            deme.Dispose();
        MarkKutiKeizoku();

        nowListNo += i;
        return flgNextPrn;
    }

    public bool PrintAdjTest()
    {
        int j;
        Graphics drawImage = Graphics.FromImage(prnImg);
        RectangleF drawArea = drawImage.VisibleClipBounds;
        drawImage.FillRectangle(Brushes.White, drawArea);
        drawImage.Dispose();

        for (int i = 0; i < 5; i++)
        {
            for (j = 1; j <= 43; j++)
            {
                MarkNum(i, j);
            }
        }
        // Numbers 12 to 25 of block 5 cover the kuti (kuti + 10) and keizoku (keizoku + 20) marks.
        for (j = 12; j <= 25; j++)
        {
            MarkNum(5, j);
        }
        return true;
    }

    public TTPrintInfo Clone()
    {
        // Only markInfo is carried over; the bitmap, list and other fields come fresh from the
        // constructor.
        TTPrintInfo printInfo = new TTPrintInfo();
        Array.Copy(markInfo, printInfo.markInfo, markInfo.Length);
        return printInfo;
    }

    /* Private Method */
    private void MarkNum(int block, int num)
    {
        float px, y, w, h;

        int x = (num - 1) / 10;				//x行目(0〜4行)
        // Numbers run right to left: 1 is column 9, 9 is column 1, and multiples of ten give n of
        // 10, drawn in column 0.
        int n = 10 - num % 10; //x行の何列目(0〜9列)
        px = markInfo[2] * ((n == 10) ? 0 : n) + markInfo[0];	//x列の絶対値
        // With the defaults, block 1 and num 12 give row 1, column 8, y = 4.18*5 + 37.10 + 4.18 =
        // 62.18 and px = 6.33*8 = 50.64.
        y = (markInfo[3] * 5 + markInfo[6]) * block;
        y += markInfo[1];
        y += markInfo[3] * x;

        w = markInfo[4];
        h = markInfo[5];
        Graphics drawImage = Graphics.FromImage(prnImg);
        drawImage.PageUnit = GraphicsUnit.Inch;
        drawImage.FillRectangle(Brushes.Black, TTCalc.MmToInch(px), TTCalc.MmToInch(y), TTCalc.MmToInch(w), TTCalc.MmToInch(h));
        drawImage.Dispose();
    }


    private void MarkDeme(int block, Deme deme)
    {
        int i;
        sbyte[] data;

        data = deme.data;
        for (i = 0; i < data.Length; i++)
        {
            MarkNum(block, data[i]);
        }
    }

    private void MarkKutiKeizoku()
    {
        // Values of 1 or less draw no mark.
        if (kuti > 1)
            MarkNum(5, kuti + 10);
        if (keizoku > 1)
            MarkNum(5, keizoku + 20);
    }
}
