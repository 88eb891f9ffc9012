/*
 * Shows a project's character set as a scrollable, zoomable grid and edits it: clicks set the
 * cursor, range, swap or painting char, and menu items restructure or transform the selected
 * range. Almost every change ends with UpdateImage, which first recomputes the grid metrics in
 * GetRenderingMetrics, then has the renderer build an unscaled bitmap of the visible rows in
 * MakeImage, then repaints, where pbox_Main_Paint scales that bitmap and draws the grid and marker
 * boxes. UpdateForm reads the ObscuredRows value from the last metrics pass for the scrollbar, and
 * sets the quantity, status text and which menu items are enabled. Edits that change data record
 * an undo step when a recorder exists and set Proj.Rqst_UpdateAllForms so the other windows
 * refresh too.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Nordevan.Chars;

namespace CharPad
{
// =========================================================================
public partial class Form_CharSet : Form
    {
// - - enums - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

    enum TransformOps
      {
      /// <summary>
      /// Each member picks the single per-char operation that TransformSelectedChars applies to
      /// every char in the selected range.
      /// </summary>
      Clear,
      ScrollUp,
      ScrollDown,
      ScrollLeft,
      ScrollRight,
      FlipLR,
      FlipTB,
      ReflectLR,
      ReflectTB,
      SwapChrMc1,
      SwapChrMc2,
      SwapChrBgr,
      SwapMc1Mc2,
      SwapMc1Bgr,
      SwapMc2Bgr,
      Negative
      }

// - - constants - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

const int SCALE_MIN = 2;
/// <summary>
/// Zoom limits in whole pixels per char pixel; the wheel ignores steps outside them and the zoom
/// buttons clamp to them.
/// </summary>
const int SCALE_MAX = 10;
/// <summary>
/// Zoom used by ResetControls, so a reset char is 16 by 16 screen pixels.
/// </summary>
const int SCALE_DEF = 2;
/// <summary>
/// Pixel margin left and above the grid; painting, grid lines and mouse hit tests all subtract or
/// add it, so they must keep using the same value.
/// </summary>
const int IMAGE_OFST = 3;
/// <summary>
/// Extra pixels ResetSize adds around the 256-pixel picture area.
/// </summary>
const int FORM_SLACK = 10;

// - - fields  - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

CP_Project Proj;
/// <summary>
/// Shared clipboard store; its Chars being non-null is what enables the paste items in UpdateForm.
/// </summary>
CP_CopyStore Copier;
CP_Renderer Rend;

/// <summary>
/// Unscaled bitmap of the visible region as built by MakeImage; Paint stretches it by ScaleSz and
/// skips drawing while it is null.
/// </summary>
Bitmap Image;
/// <summary>
/// Current zoom: each 8 by 8 char covers 8*ScaleSz screen pixels per side.
/// </summary>
int ScaleSz;

/// <summary>
/// Dashed grid pen and the 3-pixel marker pen; the marker pen is recoloured on every paint for the
/// cursor and painting-char boxes.
/// </summary>
Pen PenGrid;
Pen PenBox;

/// <summary>
/// Layout values filled by GetRenderingMetrics and read by painting, mouse handling and UpdateForm;
/// they hold the previous zoom and size until it runs again.
/// </summary>
int ScaledCharWidth;
int ScaledCharHeight;
int WholeWindowCols;
int VisibleWindowRows;
int TotalRows;
/// <summary>
/// Number of rows the view can scroll down, used as the scrollbar maximum.
/// </summary>
int ObscuredRows;

// - - construction/destruction - - - - - - - - - - - - - - - - - - - - - -

public Form_CharSet(
CP_Project project,
CP_CopyStore copier,
CP_Renderer renderer
)
{
// Designer controls must exist before the fields below touch pbox_Main and the toolbar buttons.
InitializeComponent();

Proj = project;
Copier = copier;
Rend = renderer;

// The picture box background uses the grid colour, so the area past the last char blends with the
// grid lines.
pbox_Main.BackColor = Color.FromArgb((int)Rend.COLR_GRID1);

PenGrid = new Pen(Color.FromArgb((int)Rend.COLR_GRID1));
PenGrid.Width = 1f;// grid size doesn't change
PenGrid.DashStyle = DashStyle.Dash;

PenBox = new Pen(Color.Red);
PenBox.Width = 3f;// box size doesn't change
PenBox.DashStyle = DashStyle.Solid;

// Kept null so Paint draws nothing until MakeImage has built a bitmap.
Image = null;

// ResetControls runs UpdateForm before any metrics exist, leaving the scrollbar maximum at 0; the
// UpdateImage and UpdateForm pair below computes the metrics and then sets the real maximum.
ResetControls();

UpdateImage();
UpdateForm();

// The wheel is hooked on the form itself, not in the designer.
this.MouseWheel += Form_CharSet_MouseWheel;
}

private void Form_CharSet_MouseWheel(object sender, MouseEventArgs e)
{
// One standard wheel notch reports 120, so d is +1 or -1 per notch; a high-resolution wheel
// reporting less than 120 yields 0 and does nothing.
int d = e.Delta / 120;

if ((ModifierKeys & Keys.Control) == Keys.Control)
  { // zoom
  // A step outside the zoom range is dropped, not clamped: at zoom 10 a further wheel-up gives 11
  // and nothing changes.
  int r = ScaleSz + d;
  if (SCALE_MIN<=r && r<=SCALE_MAX)
    {
    ScaleSz = r;
    UpdateImage();
    UpdateForm();
    }
  }
else
  { // scroll
  // Wheel up (positive delta) lowers the scroll value, moving the view toward row 0; the range
  // check keeps the assignment within the scrollbar's Minimum and Maximum.
  int n = scrb_ScrollY.Value - d;
  if (scrb_ScrollY.Minimum<=n && n<=scrb_ScrollY.Maximum)
    scrb_ScrollY.Value -= d;
  }
}

// - - event-handlers  - - - - - - - - - - - - - - - - - - - - - - - - - - -

private void Form_CharSet_FormClosing(
Object sender,
FormClosingEventArgs e
)
{
// A user close only hides the form so the same instance can be shown again; any other close reason
// lets it really close.
if (e.CloseReason == CloseReason.UserClosing)
  {
  e.Cancel = true;
  Hide();
  if (Proj != null)
    Proj.Rqst_UpdateAllForms = true;
  }
else
  e.Cancel = false;
}

private void Form_CharSet_Activated(
Object sender,
EventArgs e
)
{
// Keyboard focus goes to the status strip whenever the form activates, as it also does on a
// mouse-down in the grid.
statusStrip1.Focus();
}

// - - public subroutines  - - - - - - - - - - - - - - - - - - - - - - - - -

public void ResetControls()
{
// Setting the toggle buttons and the scrollbar value can raise their change handlers, each of
// which calls UpdateImage.
ScaleSz = SCALE_DEF;

btn_Grid.Checked = true;
btn_Shades.Checked = false;
btn_Blur.Checked = false;

scrb_ScrollY.Value = 0;

UpdateForm();
}

/// <summary>
/// The window's non-picture size is kept and the picture box is made 256+3+10 = 269 pixels per
/// side; at the default zoom that gives (269-3)/16 = 16 whole columns, or 256 chars at 16 per row.
/// </summary>
public void ResetSize()
{
// correct for standard 256-char set
// (window should be at least 256 chars, ignoring vert scrollbar slack)
this.Width = this.Width - pbox_Main.Width + 32*8 + IMAGE_OFST + FORM_SLACK;
this.Height = this.Height - pbox_Main.Height + 32*8 + IMAGE_OFST + FORM_SLACK;
}

// - - private subroutines  - - - - - - - - - - - - - - - - - - - - - - - - -

bool GetRenderingMetrics()
{
// Returns false without touching the metrics; UpdateImage ignores the result, and MakeImage
// repeats the same null checks itself.
if (Proj == null)
  return false;
if (Proj.Chars == null)
  return false;

// Chars are 8 by 8 pixels before scaling.
ScaledCharWidth = ScaleSz * 8;
ScaledCharHeight = ScaleSz * 8;

// - calc base window rows
// - for scrollbar positioning

// * because the scrollbar value can be incremented indefinitely, even to
//   the point where no characters are visible, it must correspond to
//   virtual (rather than real) rows
// * TotalRows is the virtual row number of the last character
// * a hidden char (ie. off-screen) is an "obscured" char

WholeWindowCols = (pbox_Main.Width - (IMAGE_OFST)) / ScaledCharWidth;

// Example at zoom 2 with a 322-pixel-high box: (322-3)/16 = 19 whole rows, remainder 15, so 20
// rows are counted including the partial one.
VisibleWindowRows = (pbox_Main.Height - IMAGE_OFST) / ScaledCharHeight;// get whole rows
// The width uses only whole columns (476/16 = 29 for a 479-pixel box); only rows count a partial
// one.
if ((pbox_Main.Height - IMAGE_OFST) % ScaledCharHeight != 0)
  VisibleWindowRows += 1; // get part rows

// correct zeroes
if (WholeWindowCols == 0)
  WholeWindowCols = 1;
// A window smaller than one char still counts one column and one row, which also keeps the
// divisions below from dividing by zero.
if (VisibleWindowRows == 0)
  VisibleWindowRows = 1;

// Ceiling division: 256 chars over 29 columns gives 8 rows, remainder 24, so 9 rows.
TotalRows = Proj.Chars.Count / WholeWindowCols;
if (Proj.Chars.Count % WholeWindowCols != 0)
  TotalRows += 1; // correct for pre-division rounding

// The +1 lets the partial last visible row scroll into full view. At zoom 10 with 5 columns and 4
// rows, 256 chars need 52 rows, so 52-4+1 = 49; at zoom 2 the result 9-20+1 is negative and
// becomes 0.
ObscuredRows = TotalRows - VisibleWindowRows;
ObscuredRows += 1;// count slack as rows
if (ObscuredRows < 0)
  ObscuredRows = 0;

return true;
}

/// <summary>
/// The metrics must be computed before MakeImage, which reads the column and row counts.
/// </summary>
public void UpdateImage()
{
GetRenderingMetrics();
MakeImage();
pbox_Main.Refresh();
}

public void UpdateForm()
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

int numchars = Proj.Chars.Count;
// Takes ObscuredRows from the last metrics pass, so UpdateImage must have run first for the value
// to match the current zoom and size.
scrb_ScrollY.Maximum = ObscuredRows;
tbox_Quantity.Text = numchars.ToString();
// Each char is eight bytes, one per pixel row.
statusLabel2.Text = (numchars * 8).ToString() + " Bytes";
statusLabel2.Text += " | Zoom x" + ScaleSz.ToString();

// update menus
if (numchars > 1)
  {
  mnu_SelectAll.Enabled = true;
  mnu_Crop.Enabled = true;
  }
else
  { // can't delete the only char
  mnu_SelectAll.Enabled = false;
  mnu_Crop.Enabled = false;
  }

// The same 500000-char ceiling the quantity box enforces on resizing.
if (numchars < 500000)
  mnu_InsertBlank.Enabled = true;
else
  mnu_InsertBlank.Enabled = false;

if (numchars > 1)
  mnu_Delete.Enabled = true;
else
  { // can't delete the only char
  mnu_Delete.Enabled = false;
  }

bool nonempty_clipbrd = false;
if ((Copier != null) && (Copier.Chars != null))
    nonempty_clipbrd = true;
if (nonempty_clipbrd)
    {
    mnu_PasteInsert.Enabled = btn_Paste.Enabled = true;
    mnu_PasteOver.Enabled = true;
    // Append is refused in ECM mode here and again in mnu_PasteAppend_Click.
    if (Proj.Settings.DisplayMode == DisplayModes.ECM)
      mnu_PasteAppend.Enabled = false;
    else
      mnu_PasteAppend.Enabled = true;
    }
else
    {
    mnu_PasteInsert.Enabled = btn_Paste.Enabled = false;
    mnu_PasteOver.Enabled = false;
    mnu_PasteAppend.Enabled = false;
}
    
// Colour swaps are offered only in multicolour mode.
if (Proj.Settings.DisplayMode == DisplayModes.MCM)
    mnu_ColourSwap.Enabled = true;
else
    mnu_ColourSwap.Enabled = false;

if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
    mnu_AssignColours.Enabled = true;
else
    mnu_AssignColours.Enabled = false;

// The reorder and cycle items need a range of two or more chars, meaning the range ends differ.
if (Proj.Chars.Ca != Proj.Chars.Cb)
    {
    mnu_ReverseOrder.Enabled = true;
    mnu_CycleBackward.Enabled = true;
    mnu_CycleForward.Enabled = true;
    }
else
    {
    mnu_ReverseOrder.Enabled = false;
    mnu_CycleBackward.Enabled = false;
    mnu_CycleForward.Enabled = false;
    }
}

bool MakeImage()
{
if (Proj == null || Rend == null)
  return false;
if (Proj.Chars == null)
  return false;

bool mv;
// With the shades button checked the renderer replaces shades with paint colours.
if (btn_Shades.Checked)
  mv = true;
else
  mv = false;

// The renderer draws WholeWindowCols by VisibleWindowRows chars, starting at the virtual row given
// by the scrollbar value.
Image = Rend.DrawCharsetRegion(
    Proj,
    WholeWindowCols,
    VisibleWindowRows,
    scrb_ScrollY.Value,
    true, // apply bg colour
    mv // replace shades with paint-colour
    );

// MakeImage returns false when the renderer gives no bitmap.
if (Image == null)
  return false;

return true;
}

// - - overriden methods - - - - - - - - - - - - - - - - - - - - - - - - - -

private void pbox_Main_Paint(
Object sender,
PaintEventArgs e
)
{
if (Image == null)
  return;

// - referencing "Optimizing the Performance of an Image - GDI+" by Microsoft:
//   http://tinyurl.com/8reu8y/

// The SmoothingMode property specifies whether lines, curves, and the edges of
// filled areas use smoothing (also called antialiasing). One exception is that
// path gradient brushes do not obey the smoothing mode. Areas filled using a
// PathGradientBrush are rendered the same way(aliased) regardless of the
// SmoothingMode property.

// The InterpolationMode property specifies whether shrinking or expanding a bitmap
// image uses nearest neighbor, bilinear, or bicubic interpolation.

e.Graphics.SmoothingMode = SmoothingMode.None;
// SourceCopy writes pixels straight over the target with no blending against what is there.
e.Graphics.CompositingMode = CompositingMode.SourceCopy;
e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
e.Graphics.PixelOffsetMode = PixelOffsetMode.Half; // (16% faster than Default)
if (btn_Blur.Checked) // (10% faster with Nearest Neighbour than with Bilinear)
  e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
else
  e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

// - image
e.Graphics.DrawImage(Image, IMAGE_OFST, IMAGE_OFST, Image.Width * ScaleSz, Image.Height * ScaleSz);

// - grid
if (btn_Grid.Checked)
  {
  int x, y;

  // Vertical lines run every char width from the end of the first column to the box edge,
  // including past the last char.
  for (x = ScaledCharWidth + IMAGE_OFST; x < pbox_Main.Width; x += ScaledCharWidth)
    e.Graphics.DrawLine(PenGrid, x, IMAGE_OFST, x, pbox_Main.Height);

  // Horizontal lines follow the same rule, one per char height.
  for (y = ScaledCharHeight + IMAGE_OFST; y < pbox_Main.Height; y += ScaledCharHeight)
    e.Graphics.DrawLine(PenGrid, IMAGE_OFST, y, pbox_Main.Width, y);
  }

// - selected character box

PenBox.Color = Color.FromArgb(255, 255, 0);

// The cursor marker uses yellow left and right sides only; the painting-char marker below uses red
// top and bottom only, so a char that is both gets a full frame.
int scrbval = scrb_ScrollY.Value;
int cs = Proj.Chars.Cs;
int wwc = WholeWindowCols;
// Example: cursor 40 with 29 columns and scroll 0 is row 1, column 11, so the left side is at
// 3+11*16-1 = 178 at zoom 2; a cursor scrolled out of view gives a negative row and its lines fall
// outside the box.
int cursor_row = ((cs / wwc) - scrbval);
int cursor_col = cs % wwc; // remainder can be progressively matched with pixel space (x)

int lft = IMAGE_OFST + (cursor_col * ScaledCharWidth) - 1;
int top = IMAGE_OFST + (cursor_row * ScaledCharHeight);

e.Graphics.DrawLine(PenBox, lft, top, lft, top+ScaledCharHeight-1); // left side
// The right side sits two pixels past the char's width, so with the 3-pixel pen the lines border
// the char without covering its pixels.
e.Graphics.DrawLine(PenBox, lft+ScaledCharWidth+2, top, lft+ScaledCharWidth+2, top+ScaledCharHeight-1); // right side

// - painting-character box

PenBox.Color = Color.FromArgb(255, 0, 0);

// Same row and column arithmetic as the cursor, for the painting char.
int space_row = ((Proj.Chars.SpaceItem / WholeWindowCols) - scrbval);
int space_col = Proj.Chars.SpaceItem%WholeWindowCols;

int clft = IMAGE_OFST + (space_col * ScaledCharWidth) - 1;
int ctop = IMAGE_OFST + (space_row * ScaledCharHeight) - 1;

e.Graphics.DrawLine(PenBox, clft, ctop, clft+ScaledCharWidth+1, ctop); // top
e.Graphics.DrawLine(PenBox, clft, ctop+ScaledCharHeight+2, clft+ScaledCharWidth+1, ctop+ScaledCharHeight+2); // bottom
}

private void pbox_Main_MouseMove(
Object sender,
MouseEventArgs e
)
{
if (Proj == null)
    return; 
if (Proj.Chars == null)
    return;

if ((e.X < IMAGE_OFST)||
    (e.X >= pbox_Main.Width)||
    (e.Y < IMAGE_OFST)||
    (e.Y >= pbox_Main.Height)
    )
    {
    statusLabel1.Text = "";
    return;
    }    
    
// The hit test mirrors the painting layout: at zoom 2 a point (100, 50) gives column 97/16 = 6 and
// row 47/16 = 2 plus the scroll value.
int cx = (e.X - IMAGE_OFST) / ScaledCharWidth;
int cy = ((e.Y - IMAGE_OFST) / ScaledCharHeight) + scrb_ScrollY.Value;

// Points right of the last whole column fall in the partial strip where no char is drawn.
if (cx >= WholeWindowCols)
    {// exceeded column bounds
    statusLabel1.Text = "";
    return;
    }

// With 29 columns, row 2 and column 6 give char 64, shown as "Char 64 ($40)"; X2 pads hex to at
// least two digits.
int c = cy * WholeWindowCols + cx;

if (c >= Proj.Chars.Count) 
   statusLabel1.Text = "";
else
   statusLabel1.Text = "Char " + c.ToString() + " ($" + c.ToString("X2") + ")";
}

private void pbox_Main_MouseDown(
Object sender,
MouseEventArgs e
)
{
// Focus is moved off the toolbars on every click, even when the click misses a char.
statusStrip1.Focus();

if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// - mouse over image?

if (e.X < IMAGE_OFST ||
    e.X >= pbox_Main.Width ||
    e.Y < IMAGE_OFST ||
    e.Y >= pbox_Main.Height)
  return;

// - mouse over char?

int cc = Proj.Chars.Count;
int cx = (e.X - IMAGE_OFST) / ScaledCharWidth;
int cy = ((e.Y - IMAGE_OFST) / ScaledCharHeight) + scrb_ScrollY.Value;

if (cx >= WholeWindowCols)
  return; // exceeded column bounds

int c = cy * WholeWindowCols + cx; // equivalent to index

if (c >= cc)
  return; // char ref out of range

// - char ref is valid

if (e.Button == MouseButtons.Left)
  {
  
  // Shift-click makes a range between the cursor and the clicked char, in either order, without
  // moving the cursor.
  if ((ModifierKeys & Keys.Shift) == Keys.Shift)
    {// shift-click -> select range
    
    if (c < Proj.Chars.Cs)
      {// clicked char is before the cursor char
      Proj.Chars.Ca = c;
      Proj.Chars.Cb = Proj.Chars.Cs;
      }
    else
      {// clicked char is at or after the cursor char
      Proj.Chars.Cb = c;
      Proj.Chars.Ca = Proj.Chars.Cs;
      }
    }
  else if ((ModifierKeys & Keys.Alt) == Keys.Alt)
    { // swap selection
    
    // Alt-click swaps the cursor char's data with the clicked char, then moves the cursor and
    // range to the clicked position; this is the only click that records an undo step.
    CP_ProjectPowerTools.Chars_SafeSwap(Proj, Proj.Chars.Cs, c);
    Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = c;
    
    if (Proj.UndoRecorder != null) 
        Proj.UndoRecorder.Add();
      
    }
  else
    { // normal single char selection
    Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = c;
    }

  }
else if (e.Button == MouseButtons.Right)
    {
    // Right-click sets the painting char and copies it to the tiles when present, otherwise to the
    // map; the map is not updated when tiles exist.
    Proj.Chars.SpaceItem = c;
    if (Proj.Tiles != null)
        {
        // also default it to use the highlighted space char
        Proj.Tiles.SpaceItem = c;
        }
    else if (Proj.Map != null)
        {
        Proj.Map.SpaceValue = (uint)c;
        }
    }

// update the image and request all other forms to update too

UpdateImage();
// Every valid click requests that all forms redraw, even a plain selection.
Proj.Rqst_UpdateAllForms = true;

}

private void pbox_Main_MouseLeave(
Object sender,
EventArgs e
)
{
statusLabel1.Text = "Ready";
}

private void Form_CharSet_ClientSizeChanged(
Object sender,
EventArgs e
)
{
UpdateImage();
// After a resize the scrollbar maximum is set here directly from the new metrics, without a full
// UpdateForm.
scrb_ScrollY.Maximum = ObscuredRows;
}

// - - event-handlers: controls  - - - - - - - - - - - - - - - - - - - - - -

// - main scrollbar

private void scrb_ScrollY_ValueChanged(
Object sender,
EventArgs e
)
{
// The scroll value is the first virtual row passed to the renderer, so each change needs a new
// bitmap.
UpdateImage();
}

// - toolbar

private void btn_Shades_CheckedChanged(
Object sender,
EventArgs e
)
{
UpdateImage();
}

private void btn_Grid_CheckedChanged(
Object sender,
EventArgs e
)
{
// Grid and blur only affect Paint, but they go through UpdateImage, whose Refresh triggers the
// repaint.
UpdateImage();
}

private void btn_Blur_CheckedChanged(
Object sender,
EventArgs e
)
{
UpdateImage();
}

private void btn_ZoomOut_Click(
Object sender,
EventArgs e
)
{
// Zoom buttons clamp at the limits, so a click at zoom 2 just redraws at zoom 2.
ScaleSz -= 1;
if (ScaleSz < SCALE_MIN)
    ScaleSz = SCALE_MIN;

UpdateImage();
UpdateForm();
}

private void btn_ZoomIn_Click(
Object sender,
EventArgs e
)
{
ScaleSz += 1;
if (ScaleSz > SCALE_MAX)
    ScaleSz = SCALE_MAX;

UpdateImage();
UpdateForm();
}

// - quantity

private void tbox_Quantity_KeyDown(Object sender, KeyEventArgs e)
{
// Raw key codes: 48-57 are the top-row digits, 8 is backspace, 37 and 39 are the left and right
// arrows, 13 is Enter.
int k = e.KeyValue;

// Any modifier held suppresses the key, so shortcut combinations never type into the box.
if (e.Shift||e.Alt||e.Control)
    {
    e.SuppressKeyPress = true;
    return;
    }

// Keys are rejected by default and re-allowed only by the checks below; keypad digits have other
// codes and stay blocked.
e.SuppressKeyPress = true;
if ((48<=k) && (k<=57)) // num
    e.SuppressKeyPress = false;
if (k == 8) // backspace
    e.SuppressKeyPress = false;
if ((k == 37)||(k == 39)) // direction-arrows
    e.SuppressKeyPress = false;
if (k == 13) // cr
    e.SuppressKeyPress = false;
}

private void tbox_Quantity_KeyPress(Object sender, KeyPressEventArgs e)
{
if (Proj == null)
    return;
if (Proj.Chars == null)
    return;

// Only Enter commits the typed quantity.
if (e.KeyChar == '\r')
    {
    // resize only accepts 1-500000
    
    int n;
    // Unparsable text (an empty box, for example) is replaced with the real count by UpdateForm.
    if (!int.TryParse(tbox_Quantity.Text, out n))
        {
        UpdateForm();
        return;
        }
        
    // Out-of-range values fall through to UpdateForm, which likewise restores the current count.
    if ((n>=1) && (n<=500000))
        {
        if (Proj.Chars.Resize(n))
            {
            Proj.CorrectDataMax();
            UpdateImage();
            
            if (Proj.UndoRecorder != null) 
                Proj.UndoRecorder.Add();
                
            Proj.Rqst_UpdateAllForms = true;
            }
        }

    UpdateForm();
    }
}

// - - event-handlers: menu items  - - - - - - - - - - - - - - - - - - - - -

private void mnu_SelectAll_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// Selects from char 0 to the last char; the cursor does not move.
Proj.Chars.Ca = 0;
Proj.Chars.Cb = Proj.Chars.Count - 1;

UpdateImage();
  
Proj.Rqst_UpdateAllForms = true;
}

private void mnu_Crop_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// The range is read once so the same bounds go to the char crop and to the tile or map correction.
int tca = Proj.Chars.Ca;
int tcb = Proj.Chars.Cb;

if (Proj.Chars.Crop(
    tca,
    tcb,
    (Proj.Settings.DisplayMode == DisplayModes.ECM))
    )
{
// Tiles take precedence; the map is corrected only when the project has no tiles.
if (Proj.Tiles != null) 
    Proj.Tiles.CorrectDataCrop(tca,tcb);
else if (Proj.Map != null)
    Proj.Map.CorrectDataCrop(tca,tcb);

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}
}

private void mnu_ReverseOrder_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// Only a successful reorder redraws, records undo and requests a refresh.
if (Proj.Chars.ReverseOrder(Proj.Chars.Ca, Proj.Chars.Cb))
  {
  UpdateImage();
  
  if (Proj.UndoRecorder != null) 
      Proj.UndoRecorder.Add();
      
  Proj.Rqst_UpdateAllForms = true;
  }
}

private void mnu_CycleBackward_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// On success the view redraws and other forms are asked to refresh; no undo step is recorded here.
if (Proj.Chars.CycleRangeBackward(Proj.Chars.Ca, Proj.Chars.Cb))
  {
  UpdateImage();
  Proj.Rqst_UpdateAllForms = true;
  }
}

private void mnu_CycleForward_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

if (Proj.Chars.CycleRangeForward(Proj.Chars.Ca, Proj.Chars.Cb))
  {
  UpdateImage();
  Proj.Rqst_UpdateAllForms = true;
  }
}

private void mnu_InsertBlank_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// One blank char is inserted in front of the cursor; the ECM flag is passed on to the insert.
if (Proj.Chars.InsertBlanks(
    Proj.Chars.Cs, // insert before cursor
    1, // qty to insert
    (Proj.Settings.DisplayMode == DisplayModes.ECM)))
{

// Tile or map references are shifted by the same single insertion at the cursor.
if (Proj.Tiles != null) 
    Proj.Tiles.CorrectDataInsertion(
        Proj.Chars.Cs, // insert before cursor
        1, // qty to insert
        (Proj.Settings.DisplayMode == DisplayModes.ECM));
  
else if (Proj.Map != null)
    Proj.Map.CorrectDataInsertion(
        Proj.Chars.Cs, // insert before cursor
        1, // qty to insert
        (Proj.Settings.DisplayMode == DisplayModes.ECM));

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}
}

private void mnu_Delete_Click(
Object sender,
EventArgs e
)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

// The bounds are saved before Delete so the correction below uses the range that was removed.
int tca = Proj.Chars.Ca;
int tcb = Proj.Chars.Cb;

if (Proj.Chars.Delete(
    tca,
    tcb,
    (Proj.Settings.DisplayMode == DisplayModes.ECM)))
{

// fixup mapping in tiles and maps

if (Proj.Tiles != null) 
    Proj.Tiles.CorrectDataDeletion(
        tca,
        tcb,
        (Proj.Settings.DisplayMode == DisplayModes.ECM));
  
else if (Proj.Map != null)
    Proj.Map.CorrectDataDeletion(
        tca,
        tcb,
        (Proj.Settings.DisplayMode == DisplayModes.ECM));

// The cursor and range collapse onto the first deleted position.
Proj.Chars.Cs = Proj.Chars.Cb = Proj.Chars.Ca;

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();
}

// The refresh request is raised whether or not the delete succeeded.
Proj.Rqst_UpdateAllForms = true;
}

private void mnu_Cut_Click(
Object sender,
EventArgs e
)
{
if (Proj == null || (Copier == null))
  return;
if (Proj.Chars == null)
  return;

int tca = Proj.Chars.Ca;
int tcb = Proj.Chars.Cb;

CP_CharImageSet ics = Proj.Chars.Cut(
        tca,
        tcb,
        (Proj.Settings.DisplayMode == DisplayModes.ECM)
        );

// The copy store takes the result even when it is null, which clears it and disables pasting on
// the next UpdateForm.
Copier.Chars = ics;

if (ics != null)
{

Copier.SaveCharsToTempFile();// must save resized file before updating mapping

// fixup mapping in tiles and maps

if (Proj.Tiles != null) 
    Proj.Tiles.CorrectDataDeletion(
        tca,
        tcb,
        (Proj.Settings.DisplayMode == DisplayModes.ECM));
  
else if (Proj.Map != null)
    Proj.Map.CorrectDataDeletion(
        tca,
        tcb,
        (Proj.Settings.DisplayMode == DisplayModes.ECM));

// As with Delete, the selection collapses to the start of the removed range.
Proj.Chars.Cs = Proj.Chars.Cb = Proj.Chars.Ca;

// -

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();
}

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_Copy_Click(
Object sender,
EventArgs e
)
{
if ((Proj == null) || (Copier == null))
  return;
if (Proj.Chars == null)
  return;

// Copy leaves the project unchanged, so no redraw or undo step follows.
Copier.Chars = Proj.Chars.Copy(
        Proj.Chars.Ca,
        Proj.Chars.Cb,
        (Proj.Settings.DisplayMode == DisplayModes.ECM)
        );

// The copied chars are written to the temp file after each copy.
Copier.SaveCharsToTempFile();

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_PasteInsert_Click(Object sender, EventArgs e)
{
if (Proj == null || (Copier == null))
  return;
if (Proj.Chars == null || (Copier.Chars == null))
  return;

// The ECM flag is computed once and used for the paste, the tile or map correction and the
// selection update.
bool do_ecm = (Proj.Settings.DisplayMode == DisplayModes.ECM);

Proj.Chars.PasteInsert(
        Copier.Chars,
        Proj.Chars.Cs,
        do_ecm
        );

// fixup mapping

if (Proj.Tiles != null) 
    Proj.Tiles.CorrectDataInsertion(
        Proj.Chars.Cs,
        Copier.Chars.Count,
        do_ecm);
  
else if (Proj.Map != null)
    Proj.Map.CorrectDataInsertion(
        Proj.Chars.Cs,
        Copier.Chars.Count,
        do_ecm);

// Outside ECM the pasted chars become the range: cursor 10 with 5 pasted gives Ca 10 and Cb 14; in
// ECM mode the range is left as it was.
if (!do_ecm)
  {
  Proj.Chars.Ca = Proj.Chars.Cs;
  Proj.Chars.Cb = Proj.Chars.Ca + Copier.Chars.Count - 1;
  }

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_PasteOver_Click(Object sender, EventArgs e)
{
if (Proj == null || (Copier == null))
  return;
if (Proj.Chars == null || (Copier.Chars == null))
  return;

Proj.Chars.PasteOver(
        Copier.Chars,
        Proj.Chars.Cs,
        (Proj.Settings.DisplayMode == DisplayModes.ECM)
        );

// Overwrite sets the range the same way as insert, but in every mode and with no tile or map
// correction.
Proj.Chars.Ca = Proj.Chars.Cs;
Proj.Chars.Cb = Proj.Chars.Ca + Copier.Chars.Count - 1;

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_PasteAppend_Click(Object sender, EventArgs e)
{
if (Proj == null || (Copier == null))
  return;
if (Proj.Chars == null || (Copier.Chars == null))
  return;

// unavailable to ECM mode
if (Proj.Settings.DisplayMode == DisplayModes.ECM)
  return;

Proj.Chars.PasteAppend(
        Copier.Chars
        );

// Example: with 5 chars appended and 261 now present, the cursor and range start are 256 and the
// range ends at 260.
Proj.Chars.Cs = Proj.Chars.Ca = (Proj.Chars.Count - Copier.Chars.Count);// first new char
Proj.Chars.Cb = (Proj.Chars.Count - 1);// last char

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}

// - effects 

void TransformSelectedChars(TransformOps op)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;


// The tile cursor, or 0 without tiles, is passed to the check of whether a char appears in
// multicolour.
int fs;
if (Proj.Tiles != null)
    fs = Proj.Tiles.Cs;
else
    fs = 0;

int c;
int c0 = Proj.Chars.Ca;
int cn = Proj.Chars.Cb;
int ci;
bool applied = false;
for (ci = c0; ci <= cn; ci++)
    {
    // Multicolour appearance is decided per char, and only the horizontal scroll, flip and reflect
    // operations receive it.
    bool m = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, ci, fs);
    c = ci;
    
    // Each operation reports whether it changed its char; OR-ing the results means undo and the
    // redraw happen once, and only if at least one char changed.
    if (op == TransformOps.Clear)
        applied |= Proj.Chars.Items[c].Clear();
    else if (op == TransformOps.ScrollUp)
        applied |= Proj.Chars.Items[c].ScrollUp();
    else if (op == TransformOps.ScrollDown)
        applied |= Proj.Chars.Items[c].ScrollDown();
    else if (op == TransformOps.ScrollLeft)
        applied |= Proj.Chars.Items[c].ScrollLeft(m);
    else if (op == TransformOps.ScrollRight)
        applied |= Proj.Chars.Items[c].ScrollRight(m);
    else if (op == TransformOps.FlipLR)
        applied |= Proj.Chars.Items[c].FlipLR(m);
    else if (op == TransformOps.FlipTB)
        applied |= Proj.Chars.Items[c].FlipTB();
    else if (op == TransformOps.ReflectLR)
        applied |= Proj.Chars.Items[c].ReflectLR(m);
    else if (op == TransformOps.ReflectTB)
        applied |= Proj.Chars.Items[c].ReflectTB();
    else if (op == TransformOps.SwapChrMc1)
        applied |= Proj.Chars.Items[c].SwapMulticolours(3,1);  
    else if (op == TransformOps.SwapChrMc2)
        applied |= Proj.Chars.Items[c].SwapMulticolours(3,2);  
    else if (op == TransformOps.SwapChrBgr)
        applied |= Proj.Chars.Items[c].SwapMulticolours(3,0);  
    else if (op == TransformOps.SwapMc1Mc2)
        applied |= Proj.Chars.Items[c].SwapMulticolours(1,2);  
    else if (op == TransformOps.SwapMc1Bgr)
        applied |= Proj.Chars.Items[c].SwapMulticolours(1,0);  
    else if (op == TransformOps.SwapMc2Bgr)
        applied |= Proj.Chars.Items[c].SwapMulticolours(2,0);  
    else if (op == TransformOps.Negative)
        applied |= Proj.Chars.Items[c].Negative();
    }

// if operation made no change, just return

if (!applied)
    return;
    
// -    

UpdateImage();

// One undo step covers the whole range.
if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_Clear_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.Clear);
}

private void mnu_ScrollUp_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.ScrollUp);
}

private void mnu_ScrollDown_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.ScrollDown);
}

private void mnu_ScrollLeft_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.ScrollLeft);
}

private void mnu_ScrollRight_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.ScrollRight);
}

private void mnu_FlipLR_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.FlipLR);
}

private void mnu_FlipTB_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.FlipTB);
}

private void mnu_ReflectLR_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.ReflectLR);
}

private void mnu_ReflectTB_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.ReflectTB);
}

private void mnu_PixelSwapChrMc1_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.SwapChrMc1);
}

private void mnu_PixelSwapChrMc2_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.SwapChrMc2);
}

private void mnu_PixelSwapChrBgr_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.SwapChrBgr);
}

private void mnu_PixelSwapMc1Mc2_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.SwapMc1Mc2);
}

private void mnu_PixelSwapMc1Bgr_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.SwapMc1Bgr);
}

private void mnu_PixelSwapMc2Bgr_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.SwapMc2Bgr);
}

private void mnu_Negative_Click(
Object sender,
EventArgs e
)
{
TransformSelectedChars(TransformOps.Negative);
}

private void mnu_AssignColoursInc_Click(Object sender, EventArgs e)
{
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

int i;
// Colours count up from the cursor char's colour with the low four bits kept: a start of 14 over
// four chars gives 14, 15, 0, 1.
byte col = Proj.Chars.Items[Proj.Chars.Cs].Colour;// use cursor-char as starting col
for (i = Proj.Chars.Ca; i <= Proj.Chars.Cb; i++)
    {
    Proj.Chars.Items[i].Colour = (byte)(col++ & 0x0f);
    }

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_AssignColoursRandom_Click(Object sender, EventArgs e)
{
int i;
// A new generator is made per click; Next(16) yields colours 0 to 15.
Random rnd = new Random();
if (Proj == null)
  return;
if (Proj.Chars == null)
  return;

for (i = Proj.Chars.Ca; i <= Proj.Chars.Cb; i++)
    {
    Proj.Chars.Items[i].Colour = (byte)rnd.Next(16);
    }

UpdateImage();

if (Proj.UndoRecorder != null) 
    Proj.UndoRecorder.Add();

Proj.Rqst_UpdateAllForms = true;
}

private void mnu_PrevImage_Click(
Object sender,
EventArgs e
)
{
// The refresh request is raised only when the selection actually moved.
if (Proj.Chars.SelectPrevious())
    Proj.Rqst_UpdateAllForms = true;
}

private void mnu_NextImage_Click(
Object sender,
EventArgs e
)
{
if (Proj.Chars.SelectNext())
    Proj.Rqst_UpdateAllForms = true;
}

// - - other stuff - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

void ShowEcmWarning()
{
// Modal warning with a single OK button, explaining how ECM mode treats images beyond the first
// 64.
MessageBox.Show(
"In ECM mode all images beyond the first 64 are hidden from view and visually " +
"replaced with 'ghost' images from the first 64.\r\n\r\n" +
"Operations performed on ghost images will not effect them but will affect the " +
"images they conceal.\r\n\r\n" +
"nb. Edits made to ghost images using the Character Editor are redirected to " +
"affect only their source images in the first 64.",
"CharPad",
MessageBoxButtons.OK,
MessageBoxIcon.Warning
);
}

}
// =========================================================================
}
