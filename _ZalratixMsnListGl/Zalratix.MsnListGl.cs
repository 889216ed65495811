/*
 * Keeps several message lists, each with its own background and text colors, and shows one list's
 * current message at a time. The selected index picks the list whose latest message becomes Text
 * and whose colors are used. Adding or updating a message refreshes the display only when it
 * targets the selected list. Painting uses the selected list's fore color, or the control's own
 * when the index is out of range.
 */
using System;
using System.Collections.Generic;

namespace _ZalratixMsnListGl
{
	public class ZalratixMsnListGl : global::_OpenGLControl.OpenGLControl
{


/// <summary>
/// Starts at 0, so until a list is added the control uses its own colors.
/// </summary>
int listMsnIndex;

public List<TypeMsn> ListMsn = new List<TypeMsn>();

	public class TypeMsn
	{
	
public TypeMsn(_RenderingEngine.GradientColor backColor,_RenderingEngine.GradientColor foreColor,int countMax)
	{
		BackColor= backColor;
		ForeColor= foreColor;
		Msns.Clear();
		}
		public _RenderingEngine.GradientColor BackColor;
		public _RenderingEngine.GradientColor ForeColor;
		public List<string> Msns = new List<string>();
		public string MsnTxtCurrent = string.Empty;
		public int CountMax=20;
	}
    public ZalratixMsnListGl()
    {
        InitializeComponent();
     
    }
	private void InitializeComponent()
	{
		SuspendLayout();
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = global::_RenderingEngine.SolidColor.Black;
		FontFamily = Resources.av(1376094972);
		FontBold = 0;
		FontSize = 14f;
		ForeColor = global::_RenderingEngine.SolidColor.White;
		Name = Resources.av(1376094959);
		Text = string.Empty;
		ResumeLayout(false);
	}
 
     protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
     {
		base.OnPaint(e);
		
		if(Text != null && Text != string.Empty)
		{


			// With two lists and index 1, the second list's fore color is used; with index 5 the
			// control's ForeColor is used.
			RenderText(FontFamily, FontBold, 0, FontSize, TextAlign, 0, 0, Width, Height, Text, listMsnIndex >= 0 && listMsnIndex < ListMsn.Count ? ListMsn[listMsnIndex].ForeColor : ForeColor);
		}
     }
    
	
    public int ListMsnIndex
    {
        get { return listMsnIndex; }
        set
        {
            // Any value is stored, but the background and text change only when the index names an
            // existing list.
            listMsnIndex = value;
            if (listMsnIndex >= 0 && listMsnIndex < ListMsn.Count)
            {
                BackColor = ListMsn[listMsnIndex].BackColor;
                Text = ListMsn[listMsnIndex].MsnTxtCurrent;
            }
        }
    }

	public void CreateNewListMsn(_RenderingEngine.GradientColor backColor, _RenderingEngine.GradientColor foreColor, int countMax)
	{
		ListMsn.Add(new TypeMsn(backColor,foreColor,countMax));
	}

	

	
    public void UpdateItemSelectedMsnCurrent(string msn)
    {
		if (listMsnIndex >= 0 && listMsnIndex < ListMsn.Count)
		{
			ListMsn[listMsnIndex].MsnTxtCurrent = msn;
			Text = msn;
		}
		else
            Text = msn;
    }


	/// <summary>
	/// Stores the message on the given list even when it isn't selected; when item is past the end,
	/// only Text changes.
	/// </summary>
	public void UpdateItemSelectedMsnCurrent(string msn, int item)
	{
		if (item < ListMsn.Count)
		{
			ListMsn[item].MsnTxtCurrent = msn;
			if (listMsnIndex == item)
                Text = msn;
		}
		else
            Text = msn;
	}

	/// <summary>
	/// Records msn in the list's history and as its current message; an index past the end does
	/// nothing.
	/// </summary>
	public void AddMsn(string msn, int IndexType)
    {
		if(IndexType < ListMsn.Count)
		{
			ListMsn[IndexType].Msns.Add(msn);
			ListMsn[IndexType].MsnTxtCurrent = msn;
			if (listMsnIndex == IndexType)
			{
				Text = msn;
				BackColor = ListMsn[listMsnIndex].BackColor;
			}
		}
    }

	/// <summary>
	/// Wraps around, so with three lists index 2 becomes 0; with one or no list nothing changes.
	/// </summary>
	public void ListMsnIndexRotate()
    {
	
		if(ListMsn.Count>1)
		{
			listMsnIndex++;
			if(listMsnIndex>=ListMsn.Count)
				listMsnIndex =0;
			BackColor = ListMsn[listMsnIndex].BackColor;
			Text = ListMsn[listMsnIndex].MsnTxtCurrent;
		}
    }

}
}
