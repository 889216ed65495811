/*
 * Places a row of seed bars evenly across a fixed-size panel and rebuilds them whenever the bar
 * count changes or adding controls is enabled. CreateBars clears the panel's child controls and
 * ListBars, then creates countBars bars, so list index i always holds the bar numbered i + 1.
 * UpdateBar uses that index to refresh one bar. Four events use synchronized accessors and are
 * raised through protected On methods.
 */
namespace _PanelSeedTopGl {
  public class PanelSeedTopGl : _OpenGLControl.OpenGLControl {
    private bool enableAddControls;
    private System.EventHandler changeModeRegulator;
    private System.EventHandler changeModeSections;
    private System.EventHandler playTrigger;
    private System.EventHandler stopTrigger;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds 13 bars unless UCountBars is assigned.
    /// </summary>
    private int countBars = 13;
    public System.Collections.Generic.List<_BarSeedJobGl.BarSeedJobGl> ListBars = new System.Collections.Generic.List<_BarSeedJobGl.BarSeedJobGl>();
    /// <summary>
    /// With AddBars false the panel stays empty until UEnableAddControls is set true or UCountBars
    /// is assigned.
    /// </summary>
    public PanelSeedTopGl(bool AddBars) {
      InitializeComponent();
      Top = 34;
      Left = 6;
      Width = 1012;
      Height = 130;
      BkgndImgName = StringPool.av(2145098572);
      // Runs after Width and Height are set because CreateBars computes the bar spacing from them.
      if (AddBars) { CreateBars(); }
    }
    public bool UEnableAddControls {
      get { return enableAddControls; }
      // Setting false leaves existing bars in place.
      set { enableAddControls = value; if (enableAddControls) { CreateBars(); } }
    }
    public int UCountBars {
      get { return countBars; }
      // Every assignment rebuilds all bars, even when the value is unchanged.
      set { countBars = value; CreateBars(); Refresh(); }
    }
    public event System.EventHandler ChangeModeRegulator {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { changeModeRegulator += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { changeModeRegulator -= value; }
    }
    protected virtual void OnChangeModeRegulator(System.EventArgs e) {
      if ((object)changeModeRegulator != null) { changeModeRegulator(this, e); }
    }
    public event System.EventHandler ChangeModeSections {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { changeModeSections += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { changeModeSections -= value; }
    }
    protected virtual void OnChangeModeSections(System.EventArgs e) {
      if ((object)changeModeSections != null) { changeModeSections(this, e); }
    }
    public event System.EventHandler PlayTrigger {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { playTrigger += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { playTrigger -= value; }
    }
    protected virtual void OnPlayTrigger(System.EventArgs e) {
      if ((object)playTrigger != null) { playTrigger(this, e); }
    }
    public event System.EventHandler StopTrigger {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { stopTrigger += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { stopTrigger -= value; }
    }
    protected virtual void OnStopTrigger(System.EventArgs e) {
      if ((object)stopTrigger != null) { stopTrigger(this, e); }
    }
    private void CreateBars() {
      // Removes every child control, not only the bars.
      Controls.Clear();
      ListBars.Clear();
      for (int i = 0; i < countBars; i++) {
        _BarSeedJobGl.BarSeedJobGl barSeed = new _BarSeedJobGl.BarSeedJobGl();
        // Gap between bars, including both edges. For example, with bars 70 wide: (1012 - 13 * 70)
        // / 14 = 7.28, truncated to 7, so bar i sits at Left 7 + i * 77. If the bars are wider
        // than the panel, the gap goes negative.
        int margin = (int)((float)(Width - countBars * barSeed.Width) / (float)(countBars + 1));
        // Centers each bar vertically, using integer division.
        barSeed.Top = (Height - barSeed.Height) / 2;
        barSeed.Left = margin + i * (barSeed.Width + margin);
        barSeed.Bar.Number = i + 1;
        ListBars.Add(barSeed);
        Controls.Add(barSeed);
      }
    }
    public override void Dispose() {
      if ((object)components != null) { components.Dispose(); }
      base.Dispose();
    }
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      SuspendLayout();
      AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      Name = StringPool.av(2145098581);
      ResumeLayout(false);
    }
    /// <summary>
    /// IndexBar is zero-based; an index outside ListBars makes the list indexer throw.
    /// </summary>
    public void UpdateBar(int IndexBar) {
      ListBars[IndexBar].UpdateInfo();
    }
  }
}
