/*
 * Shows the state held in Bar as a stack of status images plus two text labels. UpdateInfo reads
 * Bar's flags and picks an image path for the seed unit and for each of the two fertilizer units.
 * OnPaint draws whatever paths are stored at the time. OnPaint does not call UpdateInfo, so
 * callers must call UpdateInfo after changing Bar and before the next repaint.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace _BarSeedJobGl

{
  public class BarSeedJobGl : _OpenGLControl.OpenGLControl

  {
    #region --- Properties ---

    public string FertiOneImgName;
    public string FertiTwoImgName;
    public string SeedCentroImgName;
    public string SeedNumberImgName;
    /// <summary>
    /// Shared by both methods. Nothing in this class refreshes it, so callers edit its fields in
    /// place.
    /// </summary>
    public _SeedHelperClass.SeedHelperClass.CBar Bar = new _SeedHelperClass.SeedHelperClass.CBar();
    public string DensityTxtFontFamily = "Microsoft YaHei";
    public int DensityTxtFontBold = 2;
    public float DensityTxtFontSize = 24.0f;
    #endregion

    #region Constructor & Destructor

    /// <summary>
    ///   Constructor
    /// </summary>
    public BarSeedJobGl(int w, int h) : base()
    {
      InitializeComponent();

      BkgndImgName = "BarSeed\\S_Bkgn_temp.jpg";
      FertiOneImgName = "BarSeed\\Ferti_One_Fail.png";
      FertiTwoImgName = "BarSeed\\Ferti_Two_Fail.png";
      SeedCentroImgName = "BarSeed\\Seed_Centro_Testor_Error.png";
      SeedNumberImgName = "BarSeed\\Num_01_White.png";

      FontFamily = "Microsoft YaHei";
      FontBold = 0;
      FontSize = 27.0f;

      // The caller sets the size here. The parameterless constructor fixes it at 69 by 111, which
      // matches the 69-pixel-wide density text box.
      Height = h;
      Width = w;
    }

    public BarSeedJobGl() : base()
    {
      InitializeComponent();

      BkgndImgName = "BarSeed\\S_Bkgn_temp.jpg";
      FertiOneImgName = "BarSeed\\Ferti_One_Fail.png";
      FertiTwoImgName = "BarSeed\\Ferti_Two_Fail.png";
      SeedCentroImgName = "BarSeed\\Seed_Centro_Testor_Error.png";
      SeedNumberImgName = "BarSeed\\Num_01_White.png";

      FontFamily = "Microsoft YaHei";
      FontBold = 2;
      FontSize = 27.0f;

      Width = 69;
      Height = 111;
    }
    #endregion

    #region Methods

    
    public void UpdateInfo()
    {
      // The first matching check wins, so a disabled unit shows the disable image even when Ok is
      // set. If no branch matches, SeedCentroImgName keeps its previous image.
      if (Bar.Seed.Disable)
        SeedCentroImgName = "BarSeed\\Seed_Centro_Disable.png";
      else if (Bar.Seed.NoComm)
        SeedCentroImgName = "BarSeed\\Seed_Centro_NoComms.png";
      else if (Bar.Ok)
        SeedCentroImgName = "BarSeed\\Seed_Centro.png";
      else if (Bar.Seed.Test || Bar.Seed.Fail)
      {
        SeedCentroImgName = "BarSeed\\Seed_Centro_Testor_Error.png";
      }
      else if (Bar.Density.FailDown)
        SeedCentroImgName = "BarSeed\\Seed_Centro_DownVegetative.png";
      else if (Bar.Density.FailUp)
        SeedCentroImgName = "BarSeed\\Seed_Centro_UpVegetative.png";

      /// Fertilizante uno
      if (Bar.FertilOne.ToUse)
      {
        // These checks run only when ToUse is true. An unused fertilizer always shows the disable
        // image, whatever its other flags say.
        if (Bar.FertilOne.Disable)
          FertiOneImgName = "BarSeed\\Ferti_One_Disable.png";
        else if (Bar.FertilOne.NoComm)
          FertiOneImgName = "BarSeed\\Ferti_One_NoComms.png";
        else if (Bar.FertilOne.Test || Bar.FertilOne.Fail)
          FertiOneImgName = "BarSeed\\Ferti_One_Fail.png";
        else
          FertiOneImgName = "BarSeed\\Ferti_One.png";

      }
      else
        FertiOneImgName = "BarSeed\\Ferti_One_Disable.png";

      /// Fertilizante dos
      if (Bar.FertilTwo.ToUse)
      {
        if (Bar.FertilTwo.Disable)
          FertiTwoImgName = "BarSeed\\Ferti_Two_Disable.png";
        else if (Bar.FertilTwo.NoComm)
          FertiTwoImgName = "BarSeed\\Ferti_Two_NoComms.png";
        else if (Bar.FertilTwo.Test || Bar.FertilTwo.Fail)
          FertiTwoImgName = "BarSeed\\Ferti_Two_Fail.png";
        else
          FertiTwoImgName = "BarSeed\\Ferti_Two_Roots.png";
      }
      else
        FertiTwoImgName = "BarSeed\\Ferti_Two_Disable.png";

    }

    /// <summary>
    /// Everything is drawn on top of what base.OnPaint draws. The density value is rounded to two
    /// decimals, so 3.456 is shown as 3.46.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)

    {
      // Call the OnPaint method of the base class.
      base.OnPaint(e);
 
      // Rows step down by Ho from (4, 5): fertilizer one is at y 5, fertilizer two at y 23 and the
      // seed unit at y 41.
      int X0 = 4;
      int Y0 = 5;
      int Ho = 18;
      /// Agregando letreros 
      RenderImage(FertiOneImgName, X0, Y0, _RenderingEngine.Align.TopLeft);
      RenderImage(FertiTwoImgName, X0, Y0+Ho, _RenderingEngine.Align.TopLeft);
      RenderImage(SeedCentroImgName, X0, Y0+2*Ho, _RenderingEngine.Align.TopLeft);

      // The badge is anchored at (15, 48), and the bar number text uses the same anchor. The "00"
      // format shows bar 7 as 07.
      RenderImage(SeedNumberImgName, X0+11, Y0+7+2*Ho, _RenderingEngine.Align.TopLeft);
      /// Agregando resultados
      RenderText(FontFamily, FontBold, 0, FontSize, _RenderingEngine.Align.BottomCenter, X0 + 11, Y0 + 7 + 2 * Ho, 2 * Ho + 3, 29, Bar.Number.ToString("00"), ForeColor);
      /// Agregando texto de densidad;
      RenderText(DensityTxtFontFamily, DensityTxtFontBold, 0, DensityTxtFontSize, _RenderingEngine.Align.BottomCenter, 0, 84, 69, 26, Bar.Density.Value.ToString("0.00"), (_RenderingEngine.GradientColor)_RenderingEngine.SolidColor.Black);
    }

    /// <summary>
    /// Uses 96 DPI as the design baseline, so pixel sizes scale on higher-DPI displays.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      ResumeLayout(false);
    }
    #endregion
  }

}
