/*
 * Builds the whole GL-drawn screen in one pass. It sets the font DPI, constructs the keys, labels
 * and sub-views, and gives each its bounds, images, texts and item counts. It then hooks each
 * control's events to form handlers and adds it to a parent's Controls, so nearly everything ends
 * up under mainGlView, a 1024x768 OpenGLControl. A few controls sit one level deeper, inside
 * pilotView, quaternaryGlView, glViewD, glViewB or miniMap, which are themselves added to
 * mainGlView. Each object is constructed before it is configured or added; after that,
 * configuration and Controls.Add calls come in a mixed order, since both work on the same
 * instances.
 */
using _KeyMultiInfoGl;
using _CentroGuideGl;
using _OpenGLControl;
using _LabelGl;
using System;
using _RenderingEngine;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Takes no input and returns nothing; its result is the field values and parent-child links it
    /// leaves behind. Each field is reassigned with new, so a second call would build a second,
    /// separate set of controls. Nothing here catches exceptions: a failure part way through leaves
    /// the controls built up to that point, and later fields stay as they were.
    /// </summary>
    protected void InitializeControls()
	{

		// The Graphics is made for this form and disposed by the using block right after the call.
		// DpiX and DpiY are floats and the casts truncate them, so 96.0 becomes 96 and 119.8 would
		// become 119. This runs before any GL control below is constructed, so constructors such
		// as CentroGuideGl's, which sets FontSize to 36, run after SetFontDpi.
		using (System.Drawing.Graphics g = this.CreateGraphics())
		    RenderingEngine.SetFontDpi((int) g.DpiX, (int) g.DpiY);
		// The form itself is handed to OpenGlAux, and this happens before the first OpenGLControl
		// is constructed on the next lines.
		_OpenGL.OpenGl.OpenGlAux(this);
		
	
		// mainGlView is the root view. Nearly every control below is added to its Controls, and
		// its own bounds, (0, 0) and 1024x768, are set only near the end. All child coordinates in
		// this method are relative to their parent.
		mainGlView = new OpenGLControl();
		gpsInfoPanel = new KeyMultiInfoGl();
		dopInfoPanel = new KeyMultiInfoGl();
		keyInfoPanelC = new KeyMultiInfoGl();
		glControl = new KeyMultiInfoGl();
		// centroGuideGl is a CentroGuideGl. Its constructor sets a black background, white
		// 36-point text and the text "-", which it keeps until UpdateDrawInfo is called with
		// active true.
		centroGuideGl = new CentroGuideGl();
    
	// At 196x84, CentroGuideGl's paint draws its text in the top 84 - 16 = 68 px, with the bar
	// below and half = 98. A distance of 1 m or more gives a bar of 98 - 4 = 94 px, and 0.5 m
	// gives 47 px. ModeBar is not set here, so it stays 0 and the bar grows on the side the
	// machine is off the line. x = 414 and width 196 fill the slot between glControl, which ends
	// at 406, and keyInfoPanelE at 618, with 8 px gaps on both sides.
	centroGuideGl.Location = new System.Drawing.Point(414, 173);
	centroGuideGl.Name = "c_centroGuideGl";
	centroGuideGl.Size = new System.Drawing.Size(196, 84);
	centroGuideGl.TabIndex = 128;
	// Clicking the light bar calls ToggleOverlayPanels, while centroSeedGl, which has exactly
	// these bounds, calls ToggleOverlayPanelsSecond.
	centroGuideGl.Click += new System.EventHandler(ToggleOverlayPanels);
	mainGlView.Controls.Add(centroGuideGl);
	// centroSeedGl takes the same point, size and TabIndex 128 as centroGuideGl but starts hidden,
	// so at startup the light bar is what occupies this slot.
	centroSeedGl = new _CentroSeedGl.CentroSeedGl();
	centroSeedGl.Location = new System.Drawing.Point(414, 173);
	centroSeedGl.Name = "cCentroSeedGl0";
	centroSeedGl.Size = new System.Drawing.Size(196, 84);
	centroSeedGl.TabIndex = 128;
	centroSeedGl.Visible = false;
	centroSeedGl.ItemIndex = 0;
	// ItemCount 3 matches the three Items entries filled below, indexes 0 to 2.
	centroSeedGl.ItemCount= 3;

	// CInfoLeft is reached through the type name, so it is a static member. This text is shared by
	// every CentroSeedGl, not only this instance, and any later assignment replaces it for all of
	// them.
	_CentroSeedGl.CentroSeedGl.CInfoLeft.Txt = "Gal 4 Plus";

	// The three items carry fixed texts, not live values. Content holds preformatted strings with
	// a sign and a comma decimal, such as "+25,0". Each item has its own Unit, so item 2 has "mm"
	// while items 0 and 1 have "cm".
	centroSeedGl.Items[0].Title.Txt = "Boom 12 Offset";
	centroSeedGl.Items[0].Content.Txt = "+25,0";
	centroSeedGl.Items[0].Unit.Txt = "cm";

	centroSeedGl.Items[1].Title.Txt = "Boom 12 Offset";
	centroSeedGl.Items[1].Content.Txt = "-24,4";
	centroSeedGl.Items[1].Unit.Txt = "cm";

	centroSeedGl.Items[2].Title.Txt = "Boom 12 Offset";
	centroSeedGl.Items[2].Content.Txt = "+12345678";
	centroSeedGl.Items[2].Unit.Txt = "mm";
	
	centroSeedGl.Click += new System.EventHandler(ToggleOverlayPanelsSecond);
	mainGlView.Controls.Add(centroSeedGl);
	

	// The remaining panels are constructed here, before any is configured. Fields such as
	// simpleInfoI, simpleInfoJ to simpleInfoM, secondaryGlView and notificationButtonGl are
	// instead constructed right where they are configured further down.
	keyInfoPanelE = new KeyMultiInfoGl();
	hectaresPanel = new KeyMultiInfoGl();
	keyInfoPanelG = new KeyMultiInfoGl();
	densityDisplayPanel = new KeyMultiInfoGl();

	// The KeyMultiInfoSimpleGl keys below are set up mostly through BkgndImgName and
	// NormalImgName, whereas the KeyMultiInfoGl panels get per-item titles through TitleTxt and
	// TitleIconImgName.
	simpleInfoA = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoC = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoB = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoD = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoE = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	mouseKey = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoG = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	lightingModePanel = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoN = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoO = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoP = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoQ = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoR = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	// statusLabelGl is a LabelGl created among the simple keys. It is later placed in the hidden
	// row at y = 537 and given the text "P5" instead of an image name.
	statusLabelGl = new _LabelGl.LabelGl();
	simpleInfoS = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoT = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoU = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoV = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	keyInfoGl = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoY = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoZ = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoX = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	glControl2 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAb = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	bottomInfoKey = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAd = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	panelBackground = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	panelLeft = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	panelRight = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();

	keyModeSwitch = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	sectionKey = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	consignaPanel = new _KeyMultiInfoGl.KeyMultiInfoGl();
	keyInfoPanelJ = new _KeyMultiInfoGl.KeyMultiInfoGl();
	keyInfoPanelK = new _KeyMultiInfoGl.KeyMultiInfoGl();
	// pilotView and quaternaryGlView are OpenGLControls used here only as containers. Each
	// receives three children, and both are placed at (6, 448) in mainGlView.
	pilotView = new OpenGLControl();
	dosisKey2 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	dosisKey1 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	keyInfoPanelL = new _KeyMultiInfoGl.KeyMultiInfoGl();
	quaternaryGlView = new OpenGLControl();
	keyInfoPanelM = new _KeyMultiInfoGl.KeyMultiInfoGl();
	simpleInfoAl = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAm = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();

	simpleInfoAn = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAo = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
        
	// msnListGl is configured here but added to mainGlView only near the end, together with the
	// other parts of the top strip.
	msnListGl = new _ZalratixMsnListGl.ZalratixMsnListGl();
	
	msnListGl.BackColor = SolidColor.Black1;
	msnListGl.ForeColor = new SolidColor (0xfff39200);
	// The top strip is 28 px high and its pieces abut. notificationButtonGl covers x 0 to 100,
	// msnListGl 100 to 438, headerLabelGl 438 to 777, subHeaderLabelGl 777 to 909, and
	// footerLabelGl 910 to 1024, the right edge of mainGlView.
	msnListGl.Location = new System.Drawing.Point(100, 0);
	msnListGl.Name="c_messageLog";
	msnListGl.Size = new System.Drawing.Size(338, 28);
	msnListGl.TextAlign = Align.Left;
	msnListGl.Click += new System.EventHandler(RotateMsnIndexList);
	headerLabelGl = new LabelGl();
	footerLabelGl = new LabelGl();
	subHeaderLabelGl = new LabelGl();
	miniMap = new _MiniMapGl.MiniMapGl();
	modeConsignaPanel = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	referencePanel = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAr = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAs = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	glViewA = new OpenGLControl();
	glViewB = new OpenGLControl();
	labelGlA = new LabelGl();
	labelGlB = new LabelGl();
	labelGlC = new LabelGl();
	labelGlD = new LabelGl();
	labelGlE = new LabelGl();
	glViewC = new OpenGLControl();
    glViewD = new OpenGLControl();
	simpleInfoAu = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoAt = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	// The top key row at y = 173 uses 94x84 panels spaced 102 px apart, leaving an 8 px gap each:
	// x = 6, 108, 210 and 312, then the 196 px light bar at 414, then 618, 720, 822 and 924. The
	// last ends at 924 + 94 = 1018, leaving the same 6 px margin as on the left.
	gpsInfoPanel.ContentSmallTxt0 = string.Empty;
	gpsInfoPanel.ForeColor = SolidColor.White;
	gpsInfoPanel.ItemIndex = 0;
	gpsInfoPanel.Location = new System.Drawing.Point(6, 173);
	gpsInfoPanel.Name = "c_XTE";
	gpsInfoPanel.Size = new System.Drawing.Size(94, 84);
	gpsInfoPanel.TabIndex =  58;
	gpsInfoPanel.TimerCurrent = 0;
	gpsInfoPanel.TimerSetMs = 2400;
	gpsInfoPanel.TitleIconImgName0 = "p_IcoXTE.bmp";
	gpsInfoPanel.TitleTxt0 = "Error";
	// gpsInfoPanel and dopInfoPanel differ only in icon, title, name, position and tab index.
	// gpsInfoPanel's Click goes to OnSendCommandClick, while dopInfoPanel gets no event handler at
	// all.
	gpsInfoPanel.Click += new System.EventHandler(OnSendCommandClick);
	mainGlView.Controls.Add(gpsInfoPanel);
	dopInfoPanel.ContentSmallTxt0 = string.Empty;
	dopInfoPanel.ForeColor = SolidColor.White;
	dopInfoPanel.ItemIndex = 0;
	dopInfoPanel.Location = new System.Drawing.Point(108, 173);
	dopInfoPanel.Name = "c_HDG";
	dopInfoPanel.Size = new System.Drawing.Size(94, 84);
	dopInfoPanel.TabIndex = 72;
	dopInfoPanel.TimerCurrent = 0;
	dopInfoPanel.TimerSetMs = 2400;
	dopInfoPanel.TitleIconImgName0 = "p_icoHDG.bmp";
	dopInfoPanel.TitleTxt0 = "Heading";
	mainGlView.Controls.Add(dopInfoPanel);
	// keyInfoPanelC declares two items but sets a font (Tahoma, regular, 22) only for item 0. Item
	// 1 repeats the "STD" title and icon but is coloured through TitleTxtColor1.
	keyInfoPanelC.FontFamily0 = "Tahoma";
	keyInfoPanelC.FontBold0 = Bold.Regular;
	keyInfoPanelC.FontSize0 = 22;
	keyInfoPanelC.ItemCount = 2;
	keyInfoPanelC.Location = new System.Drawing.Point(210, 173);
	keyInfoPanelC.Name = "c_velCmpStd";
	keyInfoPanelC.Size = new System.Drawing.Size(94, 84);
	keyInfoPanelC.TabIndex = 268;
	keyInfoPanelC.TimerSetMs = 2400;
	keyInfoPanelC.TitleIconImgName0 = "p_icoBoussoleVert.bmp";
	keyInfoPanelC.TitleIconImgName1 = "p_icoBoussoleVert.bmp";
	keyInfoPanelC.TitleTxt0 = "STD";
	keyInfoPanelC.TitleTxt1 = "STD";
	keyInfoPanelC.TitleTxtColor1 = new SolidColor(0xff999999);
	// This panel uses EventClickEx rather than Click, and Event3Sec goes to a second handler, so
	// two separate actions hang off one key.
	keyInfoPanelC.EventClickEx += new System.EventHandler(OpenMapManagementDialog);
	keyInfoPanelC.Event3Sec += new System.EventHandler(CopyJobFilesToUsb);
	mainGlView.Controls.Add(keyInfoPanelC);
	glControl.ContentSmallTxt0 = string.Empty;
	glControl.ForeColor = SolidColor.White;
	glControl.ItemIndex = 0;
	glControl.Location = new System.Drawing.Point(312, 173);
	glControl.Name = "c_velCmpPlus";
	glControl.Size = new System.Drawing.Size(94, 84);
	glControl.TabIndex = 74;
	glControl.TimerCurrent = 0;
	glControl.TimerSetMs = 2400;
	glControl.TitleIconImgName0 = "p_icoBoussoleAquaPulse.bmp";
	glControl.TitleTxt0 = "PPLUS";
	mainGlView.Controls.Add(glControl);
	keyInfoPanelE.ContentSmallTxt0 = string.Empty;
	keyInfoPanelE.ForeColor = SolidColor.White;
	// keyInfoPanelE has three items, with titles and icons set for indexes 0 to 2. Its Click goes
	// to OnSpeedModeClick and its Event3Sec to OnSpeedManualToggle.
	keyInfoPanelE.ItemCount = 3;
	keyInfoPanelE.ItemIndex = 0;
	keyInfoPanelE.Location = new System.Drawing.Point(618, 173);
	keyInfoPanelE.Name = "c_desplazInstante";
	keyInfoPanelE.Size = new System.Drawing.Size(94, 84);
	keyInfoPanelE.TabIndex =  91;
	keyInfoPanelE.TimerCurrent = 0;
	keyInfoPanelE.TimerSetMs = 2400;
	keyInfoPanelE.TitleIconImgName0 = "p_icoDesplazamiento.bmp";
	keyInfoPanelE.TitleIconImgName1 = "p_icoDesplazamiento.bmp";
	keyInfoPanelE.TitleIconImgName2 = "p_icoDesplazamiento.bmp";
	keyInfoPanelE.TitleTxt0 = "Diferencial";
	keyInfoPanelE.TitleTxt1 = "Diferencial";
	keyInfoPanelE.TitleTxt2 = "__Click__";
	keyInfoPanelE.Click += new System.EventHandler(OnSpeedModeClick);
	keyInfoPanelE.Event3Sec += new System.EventHandler(OnSpeedManualToggle);
	mainGlView.Controls.Add(keyInfoPanelE);
	// hectaresPanel is the only panel in the top row given non-empty ContentSmallTxt texts, one
	// for each of its two items.
	hectaresPanel.ContentSmallTxt0 = "Steering mode";
	hectaresPanel.ContentSmallTxt1 = "Smoothing factor";
	hectaresPanel.ForeColor = SolidColor.White;
	hectaresPanel.ItemCount = 2;
	hectaresPanel.ItemIndex = 0;
	hectaresPanel.Location = new System.Drawing.Point(720, 173);
	hectaresPanel.Name = "c_GCAConfig0";
	hectaresPanel.Size = new System.Drawing.Size(94, 84);
	hectaresPanel.TabIndex =  92;
	hectaresPanel.TimerCurrent = 0;
	hectaresPanel.TimerSetMs = 2400;
	hectaresPanel.TitleIconImgName0 = "p_icoEstadosIndef.bmp";
	hectaresPanel.TitleIconImgName1 = "p_icoEstadosIndef.bmp";
	hectaresPanel.TitleTxt0 = "Standard";
	hectaresPanel.TitleTxt1 = "__Click__";
	hectaresPanel.Click += new System.EventHandler(OnRotateClick);
	hectaresPanel.Event3Sec += new System.EventHandler(OnItemOneSelected);
	mainGlView.Controls.Add(hectaresPanel);
	// keyInfoPanelG sets a font (Tahoma, regular, 28) and a title colour only for item 1; item 0
	// keeps the panel's defaults.
	keyInfoPanelG.ContentSmallTxt0 = string.Empty;
	keyInfoPanelG.ContentSmallTxt1 = string.Empty;
	keyInfoPanelG.FontFamily1 = "Tahoma";
	keyInfoPanelG.FontBold1 = Bold.Regular;
	keyInfoPanelG.FontSize1 = 28;
	keyInfoPanelG.ForeColor = SolidColor.White;
	keyInfoPanelG.ItemCount = 2;
	keyInfoPanelG.ItemIndex = 0;
	keyInfoPanelG.Location = new System.Drawing.Point(822, 173);
	keyInfoPanelG.Name = "c_cmpPlusOprarOn";
	keyInfoPanelG.Size = new System.Drawing.Size(94, 84);
	keyInfoPanelG.TabIndex = 93;
	keyInfoPanelG.TimerCurrent = 0;
	keyInfoPanelG.TimerSetMs = 2400;
	keyInfoPanelG.TitleIconImgName0 = "p_icoCompassRed.bmp";
	keyInfoPanelG.TitleIconImgName1 = "p_icoCompassRed.bmp";
	keyInfoPanelG.TitleTxt0 = "PATRON";
	keyInfoPanelG.TitleTxt1 = "AB";
	keyInfoPanelG.TitleTxtColor1 = new SolidColor(0xffadbe13);
	keyInfoPanelG.Click += new System.EventHandler(OnMonitorSeedClick);
	mainGlView.Controls.Add(keyInfoPanelG);
	// densityDisplayPanel configures its three items alike except for the right-side image. Its
	// Text holds three comma-separated words, one per item of its ItemCount of 3. It is the only
	// top-row panel hooked through EventClickEx alone.
	densityDisplayPanel.ContentRightImgName0 = "p_icoAntennaBeam3.bmp";
	densityDisplayPanel.ContentRightImgName1 = "p_icoAntennaBeam5.bmp";
	densityDisplayPanel.ContentRightImgName2 = "p_icoAutoSteer.bmp";
	densityDisplayPanel.FontFamily0 = "Tahoma";
	densityDisplayPanel.FontFamily1 = "Tahoma";
	densityDisplayPanel.FontFamily2 = "Tahoma";
	densityDisplayPanel.FontBold0 = Bold.Regular;
	densityDisplayPanel.FontBold1 = Bold.Regular;
	densityDisplayPanel.FontBold2 = Bold.Regular;
	densityDisplayPanel.FontSize0 = 32;
	densityDisplayPanel.FontSize1 = 32;
	densityDisplayPanel.FontSize2 = 32;
	densityDisplayPanel.ForeColor = SolidColor.White;
	densityDisplayPanel.ItemCount = 3;
	densityDisplayPanel.Location = new System.Drawing.Point(924, 173);
	densityDisplayPanel.Name = "c_guideHdgTrvAb";
	densityDisplayPanel.Size = new System.Drawing.Size(94, 84);
	densityDisplayPanel.TabIndex =  376;
	densityDisplayPanel.Text = "Display,Heading,Display";
	densityDisplayPanel.TimerCurrent = 0;
	densityDisplayPanel.TimerSetMs = 2400;
	densityDisplayPanel.TitleIconImgName0 = "f_c045s1_2-guias-on-off.bmp";
	densityDisplayPanel.TitleIconImgName1 = "f_c045s1_2-guias-on-off.bmp";
	densityDisplayPanel.TitleIconImgName2 = "f_c045s1_2-guias-on-off.bmp";
	densityDisplayPanel.TitleTxt0 = "__Click__";
	densityDisplayPanel.TitleTxt1 = "__Click__";
	densityDisplayPanel.TitleTxt2 = "__Click__";
	densityDisplayPanel.EventClickEx += new System.EventHandler(CycleLdItem);
	mainGlView.Controls.Add(densityDisplayPanel);
	// simpleInfoA spans x 873 to 1018 and y 264 to 328. That encloses simpleInfoB (877 to 944) and
	// simpleInfoC (947 to 1014), both from y 268 to 324. It has no event of its own and uses a
	// different background image from theirs.
	simpleInfoA.BkgndImgName = "p_itemBkgndIndef.bmp";
	simpleInfoA.Location = new System.Drawing.Point(873, 264);
	simpleInfoA.Name = "c_deltaMachine";
	simpleInfoA.Size = new System.Drawing.Size(145, 64);
	simpleInfoA.TabIndex = 378;
	
	mainGlView.Controls.Add(simpleInfoA);
	
	// simpleInfoB and simpleInfoC form a pair inside that frame. B's click goes to OnZoomOutClick
	// and C's to OnZoomInClick.
	simpleInfoB.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoB.Location = new System.Drawing.Point(877, 268);
	simpleInfoB.Name = "c_Pp1";
	simpleInfoB.NormalImgName0 = "p_iconPp1.bmp";
	simpleInfoB.Size = new System.Drawing.Size(67, 56);
	simpleInfoB.TabIndex = 175;
	simpleInfoB.Click += new System.EventHandler(OnZoomOutClick);
	mainGlView.Controls.Add(simpleInfoB);
	simpleInfoC.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoC.Location = new System.Drawing.Point(947, 268);
	simpleInfoC.Name = "c_Pp5";
	simpleInfoC.NormalImgName0 = "p_iconPp5.bmp";
	simpleInfoC.Size = new System.Drawing.Size(67, 56);
	simpleInfoC.TabIndex = 191;
	simpleInfoC.Click += new System.EventHandler(OnZoomInClick);
	mainGlView.Controls.Add(simpleInfoC);
	// From here the right-hand grid has two columns, x = 873 and x = 946, with rows at y = 336,
	// 403, 470, 537 and 604. Keys are 67 px high, so 336 + 67 = 403 and the rows touch; the last
	// row is 66 high and ends at 670.
	simpleInfoD.BkgndImgName = "p_itemBkgndNumericKey.bmp";
	simpleInfoD.Location = new System.Drawing.Point(873, 336);
	simpleInfoD.Name = "c_p10";
	simpleInfoD.NormalImgName0 = "p_iconP10.bmp";
	simpleInfoD.Size = new System.Drawing.Size(73, 67);
	simpleInfoD.TabIndex = 143;
	simpleInfoD.Click += new System.EventHandler(OnConfigureSeedClick);
	// simpleInfoD, simpleInfoE, mouseKey, simpleInfoG, lightingModePanel and simpleInfoN are
	// configured in this stretch but added to mainGlView only after simpleInfoAb. Their place in
	// mainGlView.Controls therefore comes after the keys added in between.
	simpleInfoE.BkgndImgName = "p_itemBkgndNumericKey.bmp";
	simpleInfoE.Location = new System.Drawing.Point(946, 336);
	simpleInfoE.Name = "c_p30";
	simpleInfoE.NormalImgName0 = "p_icoP30.bmp";
	simpleInfoE.Size = new System.Drawing.Size(72, 67);
	simpleInfoE.TabIndex = 159;
	simpleInfoE.Click += new System.EventHandler(OnAutoSaveTick);
	// mouseKey has two items with one image each, and its Click goes to ToggleCameraView. It
	// shares TabIndex 444 with simpleInfoG.
	mouseKey.BkgndImgName = "p_itemBkgnd.bmp";
	mouseKey.ItemCount = 2;
	mouseKey.Location = new System.Drawing.Point(873, 403);
	mouseKey.Name = "c_eraseTrc";
	mouseKey.NormalImgName0 = "p_iconDiskettEfface.bmp";
	mouseKey.NormalImgName1 = "p_iconTrc.bmp";
	mouseKey.Size = new System.Drawing.Size(73, 67);
	mouseKey.TabIndex = 444;
	mouseKey.Click += new System.EventHandler(ToggleCameraView);
	// simpleInfoG starts hidden at (800, 402), just left of mouseKey, and has no NormalImgName
	// set.
	simpleInfoG.BkgndImgName = "p_itemBkgndNumericKey.bmp";
	simpleInfoG.Location = new System.Drawing.Point(800, 402);
	simpleInfoG.Name = "c_p30On";
	simpleInfoG.Size = new System.Drawing.Size(73, 67);
	simpleInfoG.TabIndex = 444;
	simpleInfoG.Visible = false;
	simpleInfoG.Click += new System.EventHandler(ResetCameraAngle);
	// lightingModePanel is mouseKey's right-hand neighbour with the same two-item, two-image
	// setup. Its Click goes to ToggleLightingMode.
	lightingModePanel.BkgndImgName = "p_itemBkgnd.bmp";
	lightingModePanel.ItemCount = 2;
	lightingModePanel.Location = new System.Drawing.Point(946, 403);
	lightingModePanel.Name = "c_saveTrc";
	lightingModePanel.NormalImgName0 = "p_iconSnpTrvFlou.bmp";
	lightingModePanel.NormalImgName1 = "p_iconTrcOnTrvFlou.bmp";
	lightingModePanel.Size = new System.Drawing.Size(72, 67);
	lightingModePanel.TabIndex = 445;
	lightingModePanel.Click += new System.EventHandler(ToggleLightingMode);
	// simpleInfoI is constructed here rather than in the block above. Its three images are set for
	// indexes 0 to 2 to match ItemCount 3.
	simpleInfoI = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoI.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoI.ItemCount = 3;
	simpleInfoI.Location = new System.Drawing.Point(873, 470);
	simpleInfoI.Name = "c_autoStr";
	simpleInfoI.NormalImgName0 = "p_iconSteerSyst.bmp";
	simpleInfoI.NormalImgName1 = "p_iconAutoSteerOn.bmp";
	simpleInfoI.NormalImgName2 = "p_iconAutoSteerOnWarning.bmp";
	simpleInfoI.Size = new System.Drawing.Size(73, 67);
	simpleInfoI.TabIndex = 241;
	simpleInfoI.Click += new System.EventHandler(ProcessHeadWithSummary);
	mainGlView.Controls.Add(simpleInfoI);
	// The hidden controls at y = 469 extend the 470 row leftward from simpleInfoI: simpleInfoJ at
	// 801, simpleInfoK at 729, simpleInfoL at 657, simpleInfoM at 583 and secondaryGlView at 513.
	// The four simple keys have one item each and no NormalImgName, and every one of the five
	// sends its click to its own handler.
	simpleInfoJ = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoJ.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoJ.ItemCount = 1;
	simpleInfoJ.Location = new System.Drawing.Point(801, 469);
	simpleInfoJ.Name = "c_Pp30";
	simpleInfoJ.Size = new System.Drawing.Size(72, 67);
	simpleInfoJ.TabIndex = 209;
	simpleInfoJ.Visible = false;
	simpleInfoJ.Click += new System.EventHandler(SelectReferenceCurveZero);
	mainGlView.Controls.Add(simpleInfoJ);
	
	simpleInfoK = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoK.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoK.ItemCount = 1;
	simpleInfoK.Location = new System.Drawing.Point(729, 469);
	simpleInfoK.Name = "c_GP510deg";
	simpleInfoK.Size = new System.Drawing.Size(72, 67);
	simpleInfoK.TabIndex = 209;
	simpleInfoK.Visible = false;
	simpleInfoK.Click += new System.EventHandler(SelectReferenceCurveOne);
	mainGlView.Controls.Add(simpleInfoK);
	
	simpleInfoL = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoL.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoL.ItemCount = 1;
	simpleInfoL.Location = new System.Drawing.Point(657, 469);
	simpleInfoL.Name = "c_BP510deg";
	simpleInfoL.Size = new System.Drawing.Size(72, 67);
	simpleInfoL.TabIndex = 209;
	simpleInfoL.Visible = false;
	simpleInfoL.Click += new System.EventHandler(SelectReferenceCurveTwo);
	mainGlView.Controls.Add(simpleInfoL);
	simpleInfoM = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
	simpleInfoM.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoM.ItemCount = 1;
	simpleInfoM.Location = new System.Drawing.Point(583, 469);
	simpleInfoM.Name = "c_P5";
	simpleInfoM.Size = new System.Drawing.Size(74, 67);
	simpleInfoM.TabIndex = 209;
	simpleInfoM.Visible = false;
	simpleInfoM.Click += new System.EventHandler(CancelHeadLoad);
	mainGlView.Controls.Add(simpleInfoM);
	// secondaryGlView is an OpenGLControl, not a simple key, yet it is set up the same way: a
	// background image, hidden at first, and a Click handler, CancelLineLoad.
	secondaryGlView = new OpenGLControl();
	secondaryGlView.BkgndImgName = "p_itemBkgnd.bmp";
	secondaryGlView.Location = new System.Drawing.Point(513, 469);
	secondaryGlView.Name = "c_P2";
	secondaryGlView.Size = new System.Drawing.Size(72, 67);
	secondaryGlView.TabIndex = 209;
	secondaryGlView.Visible = false;
	secondaryGlView.Click += new System.EventHandler(CancelLineLoad);
	mainGlView.Controls.Add(secondaryGlView);
	// simpleInfoN starts disabled, and both its images get VertGradientColor.Gray2. Its Click
	// handler is attached regardless.
	simpleInfoN.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoN.ItemCount = 2;
	simpleInfoN.Location = new System.Drawing.Point(946, 470);
	simpleInfoN.Name = "c_SendData";
	simpleInfoN.NormalImgName0 = "p_iconCommIn.bmp";
	simpleInfoN.NormalImgName1 = "p_iconCommOut.bmp";
	simpleInfoN.Size = new System.Drawing.Size(72, 67);
	simpleInfoN.TabIndex = 446;
	simpleInfoN.Enabled = false;
	simpleInfoN.NormalImgColor0 = VertGradientColor.Gray2;
	simpleInfoN.NormalImgColor1 = VertGradientColor.Gray2;
	
	simpleInfoN.Click += new System.EventHandler(IdleHandlerOne);
	// simpleInfoO at (873, 537) has the empty background and no image. It and simpleInfoV at x 946
	// are the keys of the y = 537 row that start visible.
	simpleInfoO.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoO.Location = new System.Drawing.Point(873, 537);
	simpleInfoO.Name = "c_P5On";
	simpleInfoO.Size = new System.Drawing.Size(73, 67);
	simpleInfoO.TabIndex = 225;
	simpleInfoO.Click += new System.EventHandler(ToggleGuideLines);
	mainGlView.Controls.Add(simpleInfoO);
	
	// The hidden keys at y = 537 fill x 371 to 873 without gaps: 371 + 74 = 445, 445 + 71 = 516,
	// 516 + 71 = 587, 587 + 71 = 658, 658 + 72 = 730, 730 + 72 = 802, and 802 + 71 = 873, where
	// simpleInfoO begins. All seven share TabIndex 225.
	simpleInfoP.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoP.Location = new System.Drawing.Point(371, 537);
	simpleInfoP.Name = "c_gecoM5";
	simpleInfoP.Size = new System.Drawing.Size(74, 67);
	simpleInfoP.TabIndex = 225;
	simpleInfoP.Visible = false;
	simpleInfoP.Click += new System.EventHandler(SendGuideOffsetPositive);
	mainGlView.Controls.Add(simpleInfoP);
	simpleInfoQ.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoQ.Location = new System.Drawing.Point(445, 537);
	simpleInfoQ.Name = "c_gecoM2";
	simpleInfoQ.Size = new System.Drawing.Size(71, 67);
	simpleInfoQ.TabIndex = 225;
	simpleInfoQ.Visible = false;
	simpleInfoQ.Click += new System.EventHandler(SendGuideDisable);
	mainGlView.Controls.Add(simpleInfoQ);
	simpleInfoR.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoR.Location = new System.Drawing.Point(516, 537);
	simpleInfoR.Name = "c_gecoP2";
	simpleInfoR.Size = new System.Drawing.Size(71, 67);
	simpleInfoR.TabIndex = 225;
	simpleInfoR.Visible = false;
	simpleInfoR.Click += new System.EventHandler(SendGuideOffsetNegative);
	mainGlView.Controls.Add(simpleInfoR);
	// statusLabelGl takes the fourth slot of that row, at 587. As a LabelGl it gets the text "P5"
	// with a bold italic 24 font instead of an image name, and its click goes to
	// EditGuideLineAdjust.
	statusLabelGl.BkgndImgName = "p_itemBkgndEmpty.bmp";
	statusLabelGl.Location = new System.Drawing.Point(587, 537);
	statusLabelGl.Name = "c_gecoP5";
	statusLabelGl.FontBold = Bold.BoldItalic;
	statusLabelGl.FontSize = 24;
	statusLabelGl.ForeColor = SolidColor.White;
	statusLabelGl.Text = "P5";
	statusLabelGl.Size = new System.Drawing.Size(71, 67);
	statusLabelGl.TabIndex = 225;
	statusLabelGl.Visible = false;
	statusLabelGl.Click += new System.EventHandler(EditGuideLineAdjust);
	mainGlView.Controls.Add(statusLabelGl);
	
	simpleInfoS.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoS.Location = new System.Drawing.Point(658, 537);
	simpleInfoS.Name = "c_gecoP10";
	simpleInfoS.Size = new System.Drawing.Size(72, 67);
	simpleInfoS.TabIndex = 225;
	simpleInfoS.Visible = false;
	simpleInfoS.Click += new System.EventHandler(DecreaseGuideAdjust);
	mainGlView.Controls.Add(simpleInfoS);
	simpleInfoT.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoT.Location = new System.Drawing.Point(730, 537);
	simpleInfoT.Name = "c_gecoP15";
	simpleInfoT.Size = new System.Drawing.Size(72, 67);
	simpleInfoT.TabIndex = 225;
	simpleInfoT.Visible = false;
	simpleInfoT.Click += new System.EventHandler(IncreaseGuideAdjust);
	mainGlView.Controls.Add(simpleInfoT);
	simpleInfoU.BkgndImgName = "p_itemBkgndEmpty.bmp";
	simpleInfoU.Location = new System.Drawing.Point(802, 537);
	simpleInfoU.Name = "c_gecoP20";
	simpleInfoU.Size = new System.Drawing.Size(71, 67);
	simpleInfoU.TabIndex = 225;
	simpleInfoU.Visible = false;
	simpleInfoU.Click += new System.EventHandler(HideGuidePanels);
	mainGlView.Controls.Add(simpleInfoU);
	// keyInfoGl has four items, one image per index 0 to 3, and the shortest TimerSetMs in this
	// method: 1500, against 2400 everywhere else. EventClickEx goes to ApplyGuieTypeAction and
	// Event3Sec to SavePatronAndShowPanels.
	keyInfoGl.BkgndImgName = "p_itemBkgnd.bmp";
	keyInfoGl.ItemCount = 4;
	keyInfoGl.Location = new System.Drawing.Point(873, 604);
	keyInfoGl.Name = "c_guideMain";
	keyInfoGl.NormalImgName0 = "p_icoGuiasOnOff.bmp";
	keyInfoGl.NormalImgName1 = "p_icco3LinParalelos.bmp";
	keyInfoGl.NormalImgName2 = "p_icco5LinParalelos.bmp";
	keyInfoGl.NormalImgName3 = "p_icoGuiasOnNumbered.bmp";
	keyInfoGl.Size = new System.Drawing.Size(73, 66);
	keyInfoGl.TabIndex = 209;
	keyInfoGl.TimerCurrent = 0;
	keyInfoGl.TimerSetMs = 1500;
	keyInfoGl.EventClickEx += new System.EventHandler(ApplyGuieTypeAction);
	keyInfoGl.Event3Sec += new System.EventHandler(SavePatronAndShowPanels);
	mainGlView.Controls.Add(keyInfoGl);
	// The hidden keys at y = 603 extend keyInfoGl's row leftward: simpleInfoX spans 656 to 730,
	// simpleInfoY 730 to 801 and simpleInfoZ 801 to 873. glControl2 spans 799 to 873, nearly the
	// same slot as simpleInfoZ, and both start hidden.
	simpleInfoX.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoX.ItemCount = 1;
	simpleInfoX.Location = new System.Drawing.Point(656, 603);
	simpleInfoX.Name = "c_gpsQDe_estandar";
	simpleInfoX.Size = new System.Drawing.Size(74, 67);
	simpleInfoX.TabIndex = 209;
	simpleInfoX.Visible = false;
	simpleInfoX.Click += new System.EventHandler(SetGuieModeManual);
	mainGlView.Controls.Add(simpleInfoX);
	simpleInfoY.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoY.ItemCount = 1;
	simpleInfoY.Location = new System.Drawing.Point(730, 603);
	simpleInfoY.Name = "c_settingGps";
	simpleInfoY.Size = new System.Drawing.Size(71, 67);
	simpleInfoY.TabIndex = 209;
	simpleInfoY.Visible = false;
	simpleInfoY.Click += new System.EventHandler(SetGuieModeLine);
	mainGlView.Controls.Add(simpleInfoY);
	simpleInfoZ.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoZ.ItemCount = 1;
	simpleInfoZ.Location = new System.Drawing.Point(801, 603);
	simpleInfoZ.Name = "c_secondAntenna";
	simpleInfoZ.Size = new System.Drawing.Size(72, 67);
	simpleInfoZ.TabIndex = 209;
	simpleInfoZ.Visible = false;
	simpleInfoZ.Click += new System.EventHandler(SetGuieModeCurve);
	mainGlView.Controls.Add(simpleInfoZ);
	glControl2.BkgndImgName = "p_itemBkgnd.bmp";
	glControl2.ItemCount = 1;
	glControl2.Location = new System.Drawing.Point(799, 603);
	glControl2.Name = "c_rebootGps";
	glControl2.Size = new System.Drawing.Size(74, 67);
	glControl2.TabIndex = 209;
	glControl2.Visible = false;
	glControl2.Click += new System.EventHandler(CancelAllLoads);
	mainGlView.Controls.Add(glControl2);
	// simpleInfoV fills the x = 946 column at y = 537, between simpleInfoN above and simpleInfoAb
	// below, and its Click goes to OnSaveFlagClick.
	simpleInfoV.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoV.Location = new System.Drawing.Point(946, 537);
	simpleInfoV.Name = "c_vipUrb";
	simpleInfoV.NormalImgName0 = "p_icoCirculateVipUrb.bmp";
	simpleInfoV.Size = new System.Drawing.Size(72, 67);
	simpleInfoV.TabIndex = 242;
	
	simpleInfoV.Click += new System.EventHandler(OnSaveFlagClick);
	mainGlView.Controls.Add(simpleInfoV);
	simpleInfoAb.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoAb.Location = new System.Drawing.Point(946, 604);
	simpleInfoAb.Name = "c_voz";
	simpleInfoAb.NormalImgName0 = "p_icoSpeakSound.bmp";
	simpleInfoAb.Size = new System.Drawing.Size(72, 66);
	simpleInfoAb.TabIndex = 259;
	simpleInfoAb.Click += new System.EventHandler(OnCameraOpenClick);
	mainGlView.Controls.Add(simpleInfoAb);
	// These six adds cover the keys configured earlier without being added. After them, every key
	// of the right-hand grid is in mainGlView.Controls.
	mainGlView.Controls.Add(simpleInfoE);
	mainGlView.Controls.Add(simpleInfoD);
	mainGlView.Controls.Add(mouseKey);
	mainGlView.Controls.Add(simpleInfoG);
	mainGlView.Controls.Add(lightingModePanel);
	mainGlView.Controls.Add(simpleInfoN);

	// The left column stacks consignaPanel from y 264 to 394, keyInfoPanelJ from 402 to 486, and
	// keyInfoPanelK from 494 to 670, with 8 px between them. consignaPanel is 130 high where the
	// top-row panels are 84, and its click goes to OnMiniMapShowClick.
	consignaPanel.ContentBkgndImgName = "p_panelDerecha0.bmp";
	consignaPanel.ItemCount = 1;
	consignaPanel.Location = new System.Drawing.Point(6, 264);
	consignaPanel.Name = "c_switcherSiguienteOnOff";
	consignaPanel.NormalImgName0 = "p_iconBombaOrigenAutomatico.bmp";
	consignaPanel.Size = new System.Drawing.Size(94, 130);
	consignaPanel.TabIndex = 374;
	consignaPanel.TitleIconImgName0 = "p_iconBombaOrigen.bmp";
	consignaPanel.TitleTxt0 = "Wyciek";
	
	consignaPanel.Click += new System.EventHandler(OnMiniMapShowClick);
	mainGlView.Controls.Add(consignaPanel);
	keyInfoPanelJ.ContentRightImgName0 = "p_icoTypeDisplay.bmp";
	keyInfoPanelJ.ForeColor = SolidColor.White;
	keyInfoPanelJ.ItemCount = 1;
	keyInfoPanelJ.ItemIndex = 0;
	keyInfoPanelJ.Location = new System.Drawing.Point(5, 402);
	keyInfoPanelJ.Name = "c_DisplayGuide";
	keyInfoPanelJ.Size = new System.Drawing.Size(94, 84);
	keyInfoPanelJ.TabIndex =  94;
	keyInfoPanelJ.TimerCurrent = 0;
	keyInfoPanelJ.TimerSetMs = 2400;
	keyInfoPanelJ.TitleIconImgName0 = "f_c045s1_2-guias-on-off.bmp";
	keyInfoPanelJ.TitleTxt0 = "A-";
	keyInfoPanelJ.Click += new System.EventHandler(OnSetPointClick);
	mainGlView.Controls.Add(keyInfoPanelJ);
	// keyInfoPanelK gets no event handler; its title is coloured through TitleTxtColor0. It is
	// added to mainGlView only after pilotView and quaternaryGlView are filled.
	keyInfoPanelK.ContentBkgndImgName = "p_recMenu.bmp";
	keyInfoPanelK.NormalImgName0 = "p_00t_Selecciones.bmp";
	keyInfoPanelK.TitleIconImgName0 = "p_pilot_required.bmp";
	keyInfoPanelK.TitleTxtColor0 = new SolidColor(0xff858585);
	keyInfoPanelK.Location = new System.Drawing.Point(6, 494);
	keyInfoPanelK.Size = new System.Drawing.Size(94, 176);
	keyInfoPanelK.Name = "c_steerGuide";
	keyInfoPanelK.TabIndex =  362;
	keyInfoPanelK.TitleTxt0 = "GUIDE";
	
	
	// These adds run before keyInfoPanelL, dosisKey2 and dosisKey1 are configured. That works
	// because they are the instances constructed at the top, so the property settings below still
	// reach the same objects.
	pilotView.Controls.Add(keyInfoPanelL);
	pilotView.Controls.Add(dosisKey2);
	pilotView.Controls.Add(dosisKey1);
	// pilotView and quaternaryGlView share the location (6, 448), which overlaps the lower part of
	// keyInfoPanelJ (down to 486) and the top of keyInfoPanelK (from 494).
	pilotView.Location = new System.Drawing.Point(6, 448);
	pilotView.Name = "c_guideMainMenu";
	pilotView.Size = new System.Drawing.Size(94, 176);
	keyInfoPanelL.ContentBkgndImgName = "p_recMenu.bmp";
	keyInfoPanelL.Location = new System.Drawing.Point(0, 0);
	keyInfoPanelL.Name = "c_guideMainMenu2";
	keyInfoPanelL.Size = new System.Drawing.Size(94, 222);
	keyInfoPanelL.TabIndex =  462;
	keyInfoPanelL.TitleIconImgName0 = "p_pilot_required.bmp";
	keyInfoPanelL.TitleTxt0 = "FOLLOW";
	// dosisKey2 and dosisKey1 are built alike, with two items each. They differ in y (99 against
	// 37), in Tag (2 against 1), and in dosisKey1 having ItemIndex 1. Both send Event3Sec to
	// OnDosisKeyClick and MouseUp to SelectManualDosisKey, so those shared handlers can tell them
	// apart through the sender's Tag.
	dosisKey2.BackColor = new SolidColor(0xff080c0a);
	dosisKey2.BkgndImgName = null;
	dosisKey2.ItemCount = 2;
	dosisKey2.Location = new System.Drawing.Point(7, 99);
	dosisKey2.Name = "oglc_curveInfoOn";
	dosisKey2.NormalImgName0 = "p_iconInfoCurvOff.bmp";
	dosisKey2.NormalImgName1 = "p_iconInfoCurvOnTc5.bmp";
	dosisKey2.Size = new System.Drawing.Size(80, 55);
	dosisKey2.TabIndex =  5;
	dosisKey2.Tag = 2;
	dosisKey2.FontFamily0 = "Tahoma";
	dosisKey2.FontFamily1 = "Tahoma";
	dosisKey2.FontBold0 = Bold.Regular;
	dosisKey2.FontBold1 = Bold.Regular;
	dosisKey2.FontSize0 = 30;
	dosisKey2.FontSize1 = 30;
	dosisKey2.Text = "__Click__";
	dosisKey2.TimerSetMs = 2400;
	dosisKey2.Event3Sec += new System.EventHandler(OnDosisKeyClick);
	dosisKey2.MouseUp += new System.Windows.Forms.MouseEventHandler(SelectManualDosisKey);
	dosisKey1.BackColor = new SolidColor(0xff080c0a);
	dosisKey1.BkgndImgName = null;
	dosisKey1.ItemCount = 2;
	dosisKey1.ItemIndex = 1;
	dosisKey1.Location = new System.Drawing.Point(7, 37);
	dosisKey1.Name = "oglc_curveMat0";
	dosisKey1.NormalImgName0 = "p_iconInfoCurvOff.bmp";
	dosisKey1.NormalImgName1 = "p_iconInfoCurvOnTc5.bmp";
	dosisKey1.Size = new System.Drawing.Size(80, 55);
	dosisKey1.TabIndex =  4;
	dosisKey1.Tag = 1;
	dosisKey1.FontFamily0 = "Tahoma";
	dosisKey1.FontFamily1 = "Tahoma";
	dosisKey1.FontBold0 = Bold.Regular;
	dosisKey1.FontBold1 = Bold.Regular;
	dosisKey1.FontSize0 = 30;
	dosisKey1.FontSize1 = 30;
	dosisKey1.Text = "__Click__";
	dosisKey1.TimerSetMs = 2400;
	dosisKey1.Event3Sec += new System.EventHandler(OnDosisKeyClick);
	dosisKey1.MouseUp += new System.Windows.Forms.MouseEventHandler(SelectManualDosisKey);
	// quaternaryGlView repeats pilotView's layout: same position, a 222 px high panel at its
	// origin, and two keys inside. Here the keys are simpleInfoAl at y 129 and simpleInfoAm at y
	// 37, each 80x87.
	quaternaryGlView.Controls.Add(keyInfoPanelM);
	quaternaryGlView.Controls.Add(simpleInfoAl);
	quaternaryGlView.Controls.Add(simpleInfoAm);
	quaternaryGlView.Location = new System.Drawing.Point(6, 448);
	quaternaryGlView.Name = "c_guideMainMenu1";
	quaternaryGlView.Size = new System.Drawing.Size(94, 222);
	keyInfoPanelM.ContentBkgndImgName = "p_recMenu.bmp";
	keyInfoPanelM.Location = new System.Drawing.Point(0, 0);
	keyInfoPanelM.Name = "c_guideMainMenu";
	keyInfoPanelM.Size = new System.Drawing.Size(94, 222);
	keyInfoPanelM.TabIndex =  362;
	keyInfoPanelM.TitleIconImgName0 = "p_pilot_required.bmp";
	keyInfoPanelM.TitleTxt0 = "CURVE";
	// simpleInfoAl and simpleInfoAm use MouseDown and MouseUp instead of Click, each key with its
	// own matched pair of handlers, so those handlers see both the press and the release.
	simpleInfoAl.BkgndImgName = "MinusOp.bmp";
	simpleInfoAl.Location = new System.Drawing.Point(7, 129);
	simpleInfoAl.Name = "oglc_curveInfoMinus";
	simpleInfoAl.NormalImgName0 = "p_00t_menosBtn.bmp";
	simpleInfoAl.Size = new System.Drawing.Size(80, 87);
	simpleInfoAl.TabIndex =  361;
	simpleInfoAl.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMinusMouseDown);
	simpleInfoAl.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMinusMouseUp);
	simpleInfoAm.BkgndImgName = "MinusOp.bmp";
	simpleInfoAm.Location = new System.Drawing.Point(7, 37);
	simpleInfoAm.Name = "oglc_curveMatMinus";
	simpleInfoAm.NormalImgName0 = "p_main_00tmenosBtn.bmp";
	simpleInfoAm.Size = new System.Drawing.Size(80, 87);
	simpleInfoAm.TabIndex =  360;
	simpleInfoAm.MouseDown += new System.Windows.Forms.MouseEventHandler(OnPlasMouseDown);
	simpleInfoAm.MouseUp += new System.Windows.Forms.MouseEventHandler(OnPlasMouseUp);
	// The three left-column containers are added only now, after their children were attached and
	// after the right-hand grid.
	mainGlView.Controls.Add(keyInfoPanelK);
	mainGlView.Controls.Add(pilotView);
	mainGlView.Controls.Add(quaternaryGlView);

	// The bottom row at y = 678 uses 94x84 keys and so ends at 762, inside the 768 high view.
	// bottomInfoKey is at x 6, simpleInfoAd at 108, keyModeSwitch at 822 and sectionKey at 924,
	// the same x values as the top row.
	bottomInfoKey.ContentUpLineTxt = "Aperçu";
	bottomInfoKey.Location = new System.Drawing.Point(6, 678);
	bottomInfoKey.Name = "c_asistenteCurva";
	bottomInfoKey.Size = new System.Drawing.Size(94, 84);
	// bottomInfoKey has no image name, only ContentUpLineTxt, and it reacts to MouseDown rather
	// than Click.
	bottomInfoKey.MouseDown += new System.Windows.Forms.MouseEventHandler(OnEmptyClick);
	mainGlView.Controls.Add(bottomInfoKey);
	
	simpleInfoAd.ItemCount = 1;
	
	simpleInfoAd.ItemIndex = 0;
	simpleInfoAd.Location = new System.Drawing.Point(108, 678);
	simpleInfoAd.Name = "c_pantalla0";
	simpleInfoAd.NormalImgName0 = "p_recRectangularCambioPantalla.bmp";
	simpleInfoAd.NormalImgColor0 = VertGradientColor.Gray2;
	simpleInfoAd.Size = new System.Drawing.Size(94, 84);
	simpleInfoAd.TabIndex = 243;
	simpleInfoAd.Click += new System.EventHandler(OnAutoGuideCommandTick);
	mainGlView.Controls.Add(simpleInfoAd);
	
	// panelBackground, panelLeft and panelRight form a strip at y = 586 from x 109 to 388, each 93
	// px wide: 109 + 93 = 202 and 202 + 93 = 295. Only panelBackground starts visible.
	panelBackground.BkgndImgName = "p_recPantalla0.bmp";
	panelBackground.Location = new System.Drawing.Point(109, 586);
	panelBackground.Name = "c_camara1";
	panelBackground.Size = new System.Drawing.Size(93, 84);
	panelBackground.TabIndex = 243;
	
	panelBackground.Click += new System.EventHandler(OnToggleViewClick);
	// panelRight is added here, ahead of panelBackground and before its own properties are set
	// further down. This places it earlier in mainGlView.Controls, and the settings below still
	// reach the same instance.
	mainGlView.Controls.Add(panelRight);
	mainGlView.Controls.Add(panelBackground);
	
	panelLeft.BkgndImgName = "p_recPantalla0.bmp";
	panelLeft.Location = new System.Drawing.Point(202, 586);
	panelLeft.Name = "c_camara2";
	panelLeft.Size = new System.Drawing.Size(93, 84);
	panelLeft.TabIndex = 243;
	
	panelLeft.Click += new System.EventHandler(OnEnableSteerClick);
	panelLeft.Visible = false;
	mainGlView.Controls.Add(panelLeft);
	
	panelRight.BkgndImgName = "p_recPantalla0.bmp";
	panelRight.Location = new System.Drawing.Point(295, 586);
	panelRight.Name = "c_camara3";
	panelRight.Size = new System.Drawing.Size(93, 84);
	panelRight.TabIndex = 243;
	
	panelRight.Click += new System.EventHandler(OnConfigureClick);
	panelRight.Visible = false;

	// sectionKey, like bottomInfoKey, has only ContentUpLineTxt and reacts to MouseDown, here
	// routed to OnKeyIndexTouched.
	sectionKey.ContentUpLineTxt = "Heading";
	sectionKey.Location = new System.Drawing.Point(924, 678);
	sectionKey.Name = "c_kmlTest";
	sectionKey.Size = new System.Drawing.Size(94, 84);
	sectionKey.MouseDown += new System.Windows.Forms.MouseEventHandler(OnKeyIndexTouched);
	mainGlView.Controls.Add(sectionKey);
	
	// keyModeSwitch has two items, and only item 1's image gets VertGradientColor.Green1. Its
	// Click goes to OnPlayStopClick.
	keyModeSwitch.ItemCount = 2;
	keyModeSwitch.Location = new System.Drawing.Point(822, 678);
	keyModeSwitch.Name = "c_logData";
	keyModeSwitch.NormalImgName0 = "p_icoDisq2.bmp";
	keyModeSwitch.NormalImgName1 = "p_icoDisqLoggerSon.bmp";
	keyModeSwitch.NormalImgColor1 = VertGradientColor.Green1;
	keyModeSwitch.Size = new System.Drawing.Size(94, 84);
	keyModeSwitch.TabIndex = 243;
	
	keyModeSwitch.Click += new System.EventHandler(OnPlayStopClick);
    
    mainGlView.Controls.Add(keyModeSwitch);
    
    // simpleInfoAu and simpleInfoAt are stacked inside glViewD at x 7: y 37 to 116 and y 120 to
    // 199, within its 204 px height. Each is 80 wide in a 94 wide panel.
    simpleInfoAu.BkgndImgName = "p_btn1_arriba.bmp";
	simpleInfoAu.Size = new System.Drawing.Size(80, 79);
	simpleInfoAu.Location = new System.Drawing.Point(7, 37);
	simpleInfoAu.Name = "c_arribaMiniMapgl";
	simpleInfoAu.Click += new System.EventHandler(IdleHandlerTwo);
	
	simpleInfoAt.BkgndImgName = "p_btn1_abajo.bmp";
	simpleInfoAt.Size = new System.Drawing.Size(80, 79);
	simpleInfoAt.Location = new System.Drawing.Point(7, 120);
	simpleInfoAt.Name = "c_debajoMiniMapgl";
	simpleInfoAt.Click += new System.EventHandler(IdleHandlerThree);
	// glViewD at (771, 126) is 94x204 and ends at x 865, the same right edge as miniMap (618 +
	// 247), so it covers the right-hand part of the mini-map's area. It starts hidden.
	glViewD.BkgndImgName = "p_recMenu.bmp";
	glViewD.Size = new System.Drawing.Size(94, 204);
	glViewD.Location = new System.Drawing.Point(771, 126);
	glViewD.Name = "c_minimapMainGl2";
	glViewD.Visible = false;

	glViewD.Controls.Add(simpleInfoAu);
	glViewD.Controls.Add(simpleInfoAt);

	// miniMap holds a strip of four 61 px buttons at y 0 (x 0, 62, 124 and 186, the last ending at
	// 247, the map's width). It also holds a 10x10 marker, glViewA; a 30 px text strip along the
	// bottom, glViewB; and a 60x60 glViewC in the bottom-right corner.
	miniMap.Controls.Add(referencePanel);
	miniMap.Controls.Add(modeConsignaPanel);
	miniMap.Controls.Add(simpleInfoAs);
	miniMap.Controls.Add(simpleInfoAr);
	miniMap.Controls.Add(glViewA);
	miniMap.Controls.Add(glViewB);
	miniMap.Controls.Add(glViewC);
	miniMap.Location = new System.Drawing.Point(618, 126);
	miniMap.Name = "c_minimapMainGl";
	miniMap.Size = new System.Drawing.Size(247, 222);
	// PositionMachine is the centre by integer division: 247 / 2 = 123 and 222 / 2 = 111. The
	// marker glViewA at (119, 106), 10 px square, spans 119 to 129 and 106 to 116, so its centre
	// (124, 111) is one pixel right of that point. The value is computed from Size, so Size must
	// be set first, as it is on the line above.
	miniMap.PositionMachine = new System.Drawing.Point(miniMap.Size.Width / 2, miniMap.Size.Height / 2);
	// FactorUtm is the fixed 0.259512, and ZoomAllScreenStd is read from _ShpAppJr.ShpAppJr at the
	// moment this line runs.
	miniMap.FactorUtm = 0.259512f;
	miniMap.ZoomAllScreenStd = _ShpAppJr.ShpAppJr.ZoomAllScreenStd;
	miniMap.Visible = false;
	referencePanel.BackColor = new SolidColor(0xcc222222);
	referencePanel.BkgndImgName = null;
	referencePanel.NormalImgName0 = "p_iconMore.bmp";
	referencePanel.Location = new System.Drawing.Point(0, 0);
	referencePanel.Name = "s_zoomInMapGl";
	referencePanel.Size = new System.Drawing.Size(61, 50);
	referencePanel.Click += new System.EventHandler(OnReferenceViewClick);
	modeConsignaPanel.BackColor = new SolidColor(0xcc222222);
	modeConsignaPanel.BkgndImgName = null;
	modeConsignaPanel.NormalImgName0 = "p_iconMore0.bmp"; 
	modeConsignaPanel.Location = new System.Drawing.Point(62, 0);
	modeConsignaPanel.Name = "s_walkInMapGlPlay";
	modeConsignaPanel.Size = new System.Drawing.Size(61, 50);
	modeConsignaPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(ToggleConsignaMode);
	// simpleInfoAs and simpleInfoAr reuse the p_iconPp1 and p_iconPp5 images of simpleInfoB and
	// simpleInfoC on the main grid. Their clicks go to OnMapZoomInClick and OnMapZoomOutClick.
	simpleInfoAs.BackColor = new SolidColor(0xcc222222);
	simpleInfoAs.BkgndImgName = null;
	simpleInfoAs.NormalImgName0 = "p_iconPp1.bmp";
	simpleInfoAs.Location = new System.Drawing.Point(124, 0);
	simpleInfoAs.Name = "s_zoomOutMapGl";
	simpleInfoAs.Size = new System.Drawing.Size(61, 50);
	simpleInfoAs.Click += new System.EventHandler(OnMapZoomInClick);
	simpleInfoAr.BackColor = new SolidColor(0xcc222222);
	simpleInfoAr.BkgndImgName = null;
	simpleInfoAr.NormalImgName0 = "p_iconPp5.bmp";
	simpleInfoAr.Location = new System.Drawing.Point(186, 0);
	simpleInfoAr.Name = "s_walkOutMapGlStop";
	simpleInfoAr.Size = new System.Drawing.Size(61, 50);
	simpleInfoAr.Click += new System.EventHandler(OnMapZoomOutClick);
	glViewA.BkgndImgName = "p_iconMapGlPosMachine.bmp";
	glViewA.Location = new System.Drawing.Point(119, 106);
	glViewA.Name = "os_imgPositionMachine";
	glViewA.Size = new System.Drawing.Size(10, 10);
	// glViewB sits at y 192 and is 30 high, so it ends at 222, the map's bottom. Its five labels
	// run at x 10 to 40, 40 to 80, 100 to 115, 115 to 145 and 217 to 247.
	glViewB.BackColor = new SolidColor(0xcc222222);
	glViewB.Controls.Add(labelGlA);
	glViewB.Controls.Add(labelGlB);
	glViewB.Controls.Add(labelGlC);
	glViewB.Controls.Add(labelGlD);
	glViewB.Controls.Add(labelGlE);
	glViewB.Location = new System.Drawing.Point(0, 192);
	glViewB.Name = "c_mapGlTextPMachine";
	glViewB.Size = new System.Drawing.Size(247, 30);
	labelGlA.BackColor = SolidColor.Transparent;
	labelGlA.FontSize = 15;
	labelGlA.Location = new System.Drawing.Point(10, 0);
	labelGlA.Name = "s_txMapGlPM0";
	labelGlA.Size = new System.Drawing.Size(30, 30);
	labelGlA.Text = "E";
	labelGlA.TextAlign = Align.Center;
	labelGlB.BackColor = SolidColor.Transparent;
	labelGlB.FontFamily = "Tahoma";
	labelGlB.FontSize = 15;
	labelGlB.Location = new System.Drawing.Point(40, 0);
	labelGlB.Name = "s_txMapGPM0";
	labelGlB.Size = new System.Drawing.Size(40, 30);
	labelGlB.Text = "000.000";
	labelGlB.TextAlign = Align.Left;
	// Only labelGlB gets a Paint handler, even though labelGlD starts with the same "000.000"
	// text. UpdateCoordinateLabels runs each time labelGlB paints, with that label as sender.
	labelGlB.Paint += new System.Windows.Forms.PaintEventHandler(this.UpdateCoordinateLabels);
	labelGlC.BackColor = SolidColor.Transparent;
	labelGlC.FontSize = 15;
	labelGlC.Location = new System.Drawing.Point(100, 0);
	labelGlC.Name = "s_txMapGPMN";
	labelGlC.Size = new System.Drawing.Size(15, 30);
	labelGlC.Text = "N";
	labelGlC.TextAlign = Align.Center;
	labelGlD.BackColor = SolidColor.Transparent;
	labelGlD.FontFamily = "Tahoma";
	labelGlD.FontSize = 15;
	labelGlD.Location = new System.Drawing.Point(115, 0);
	labelGlD.Name = "s_txMapGPM1";
	labelGlD.Size = new System.Drawing.Size(30, 30);
	labelGlD.Text = "000.000";
	labelGlD.TextAlign = Align.Left;
	labelGlE.BackColor = SolidColor.Black;
	labelGlE.FontSize = 17;
	labelGlE.Location = new System.Drawing.Point(217, 0);
	labelGlE.Name = "s_txMapGPMCenter";
	labelGlE.Size = new System.Drawing.Size(30, 30);
	labelGlE.Text = "0.00";
	// glViewC spans x 187 to 247 and y 162 to 222, overlapping the right end of glViewB, including
	// labelGlE's area. Its click goes to OnMiniMapHideClick.
	glViewC.Location = new System.Drawing.Point(187, 162);
	glViewC.Name = "os_centerMapGlBmp";
	glViewC.Size = new System.Drawing.Size(60, 60);
	glViewC.Click += new System.EventHandler(OnMiniMapHideClick);
	// notificationButtonGl is constructed where it is configured and is the first piece of the top
	// strip, at x 0 to 100.
	notificationButtonGl = new _NotificationBtnGl.NotificationBtnGl();
	notificationButtonGl.BackColor = SolidColor.Black;
	notificationButtonGl.ForeColor = SolidColor.White;
	notificationButtonGl.Location = new System.Drawing.Point(0, 0);
	notificationButtonGl.Name = "c_notificationBtn";
	notificationButtonGl.Size = new System.Drawing.Size(100, 28);
	notificationButtonGl.TabIndex = 418;
	notificationButtonGl.FontSize = 14;
	notificationButtonGl.Click += new System.EventHandler(OnReportClick);
	mainGlView.Controls.Add(notificationButtonGl);
	// headerLabelGl uses the same ForeColor value as msnListGl, its left neighbour in the strip.
	headerLabelGl.BackColor = SolidColor.Black;
	headerLabelGl.ForeColor = new SolidColor(0xfff39200);
	headerLabelGl.Location = new System.Drawing.Point(438, 0);
	headerLabelGl.Name = "s_textMessageLast";
	headerLabelGl.Size = new System.Drawing.Size(339, 28);
	headerLabelGl.TextAlign = Align.Left;
	footerLabelGl.BackColor = new SolidColor(0xff222222);
	footerLabelGl.ForeColor = SolidColor.White;
	footerLabelGl.Location = new System.Drawing.Point(910, 0);
	footerLabelGl.Name = "c_horaActualTxt";
	footerLabelGl.Size = new System.Drawing.Size(114, 28);
	footerLabelGl.TabIndex =  435;
	subHeaderLabelGl.BackColor = SolidColor.Black;
	subHeaderLabelGl.FontFamily = "Courier New";
	subHeaderLabelGl.FontBold = Bold.Regular;
	subHeaderLabelGl.FontSize = 14;
	subHeaderLabelGl.ForeColor = SolidColor.White;
	subHeaderLabelGl.Location = new System.Drawing.Point(777, 0);
	subHeaderLabelGl.Name = "s_elapsedWorkTime";
	subHeaderLabelGl.Size = new System.Drawing.Size(132, 28);
	subHeaderLabelGl.TabIndex = 436;
	// The rest of the top strip is added here, after notificationButtonGl. footerLabelGl starts at
	// 910, leaving a 1 px gap after subHeaderLabelGl at 909.
	mainGlView.Controls.Add(msnListGl);
	mainGlView.Controls.Add(headerLabelGl);
	mainGlView.Controls.Add(subHeaderLabelGl);
	mainGlView.Controls.Add(footerLabelGl);
	// mainGlView's own bounds are set only after most children are added. That order does not move
	// the children, whose locations are relative to it.
	mainGlView.Location = new System.Drawing.Point(0, 0);
	mainGlView.Size = new System.Drawing.Size(1024, 768);
	// miniMap and glViewD are added after the top strip and both start hidden.
	mainGlView.Controls.Add(miniMap);
	mainGlView.Controls.Add(glViewD);
	MessageBox = new _MessageBoxGl.MessageBoxGl();
	// The box is centred using the primary screen's size and the box's size right after
	// construction, with integer division. For a 1024x768 screen and a 400 by 200 box it lands at
	// (312, 284). The location is relative to mainGlView, which sits at (0, 0) and is 1024x768, so
	// the box is centred in the view when the screen has that same size.
	MessageBox.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - MessageBox.Width)/2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - MessageBox.Height)/2);
	mainGlView.Controls.Add(MessageBox);
	// seedPanelTop at Top 34 starts 6 px below the 28 px top strip. Its PlayTrigger and
	// StopTrigger go to OnStartRequested and OnStopRequested, and both seed panels are constructed
	// with the argument true.
	seedPanelTop = new _PanelSeedTopGl.PanelSeedTopGl(true);
	seedPanelTop.Top = 34;
	seedPanelTop.PlayTrigger += new System.EventHandler(OnStartRequested);
	seedPanelTop.StopTrigger += new System.EventHandler(OnStopRequested);
	mainGlView.Controls.Add(seedPanelTop);
	seedSectPanelGl = new _PanelSeedSectGl.PanelSeedSectGl(true);
	mainGlView.Controls.Add(seedSectPanelGl);
	// CreateSectionBar runs after both seed panels are constructed and in mainGlView.Controls, so
	// whatever it does with them finds them already built and added.
	CreateSectionBar();
	// simpleInfoAn and simpleInfoAo are a hidden pair at y 119, spanning x 597 to 664 and 665 to
	// 732. They reuse the p_iconPp5 and p_iconPp1 images, send clicks to OnSpeedDownClick and
	// OnSpeedUpClick, and are the last controls added.
	simpleInfoAn.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoAn.Location = new System.Drawing.Point(597, 119);
	simpleInfoAn.Name = "c_gpsQDe_leica";
	simpleInfoAn.NormalImgName0 = "p_iconPp5.bmp";
	simpleInfoAn.Size = new System.Drawing.Size(67, 56);
	simpleInfoAn.TabIndex =  360;
	simpleInfoAn.Visible = false;
	simpleInfoAn.Click += new System.EventHandler(OnSpeedDownClick);
	simpleInfoAo.BkgndImgName = "p_itemBkgnd.bmp";
	simpleInfoAo.Location = new System.Drawing.Point(665, 119);
	simpleInfoAo.Name = "c_gpsQDe_std";
	simpleInfoAo.NormalImgName0 = "p_iconPp1.bmp";
	simpleInfoAo.Size = new System.Drawing.Size(67, 56);
	simpleInfoAo.TabIndex =  359;
	simpleInfoAo.Visible = false;
	simpleInfoAo.Click += new System.EventHandler(OnSpeedUpClick);
	mainGlView.Controls.Add(simpleInfoAn);
	mainGlView.Controls.Add(simpleInfoAo);
    }
}
