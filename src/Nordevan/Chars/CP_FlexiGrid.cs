using System.Windows.Forms;

namespace Nordevan.Chars
{
    /// <summary>
    /// Grid with variable width, height, and other params.
    /// </summary>
    public class CP_FlexiGrid
    {

        //-----------------------------------------------------------
        //  Constants
        //-----------------------------------------------------------

        public const int WIDTH_DEF = 10; 
        /// <summary>
        /// Width is kept within 1 to 256, e.g. SetWidth(0) gives 1 and SetWidth(300) gives 256.
        /// </summary>
        public const int WIDTH_MIN = 1; 
        public const int WIDTH_MAX = 256; 
        
        public const int HEIGHT_DEF = 10; 
        /// <summary>
        /// Height uses the same 1 to 256 range as width.
        /// </summary>
        public const int HEIGHT_MIN = 1; 
        public const int HEIGHT_MAX = 256; 

        /// <summary>
        /// Packed as A-R-G-B with alpha FF (fully opaque), e.g. red is A=FF R=FF G=00 B=00.
        /// </summary>
        public const uint LINECOLOUR_RED   = 0xffff0000;
        public const uint LINECOLOUR_GREEN = 0xff00ff00;
        public const uint LINECOLOUR_BLUE  = 0xff0000ff;
        public const uint LINECOLOUR_BLACK = 0xff000000;

        public const int LINEWIDTHDEF = 2;

          
        //-----------------------------------------------------------
        //  Private Members
        //-----------------------------------------------------------
          
        // Width/height in char cells
        private int Width; 
        /// <summary>
        /// Only the clamping setters and SetSize write these fields, so they always stay within the
        /// MIN/MAX constants.
        /// </summary>
        private int Height; 


        //-----------------------------------------------------------
        //  Public Members
        //-----------------------------------------------------------
          
        /// <summary>
        /// A-R-G-B.
        /// </summary>
        public uint LineColourARGB; 
        
        /// <summary>
        /// Not clamped, unlike width and height.
        /// </summary>
        public int LineWidth; 
        
        public bool ApplyToMapCells; 


        //-----------------------------------------------------------
        //  Constructors
        //-----------------------------------------------------------
          
        /// <summary>
        /// Create a grid with the default width and height.
        /// </summary>
        public CP_FlexiGrid()
        {            
            // Going through SetSize means the defaults obey the same limits as any other size.
            SetSize(WIDTH_DEF, HEIGHT_DEF);
            
            LineColourARGB = LINECOLOUR_RED; 
            LineWidth = LINEWIDTHDEF; 
            ApplyToMapCells = true; 
        }
        
        
        /// <summary>
        /// Create a grid with the specified width and height.
        /// </summary>
        /// <param name="gridWidth">
        /// Horizontal cell count.
        /// </param>
        /// <param name="gridHeight">
        /// Vertical cell count.
        /// </param>
        public CP_FlexiGrid(int gridWidth, int gridHeight)                
        {
            // Out-of-range arguments are clamped rather than rejected, e.g. (0, 500) gives a 1 x
            // 256 grid.
            SetSize(gridWidth, gridHeight);
            
            LineColourARGB = LINECOLOUR_RED; 
            LineWidth = LINEWIDTHDEF; 
            ApplyToMapCells = true; 
        }

        
        /// <summary>
        /// Gets the horizontal cell count.
        /// </summary>
        public int GetWidth()
        { return Width; }


        /// <summary>
        /// Gets the vertical cell count.
        /// </summary>
        public int GetHeight()
        { return Height; }
        
        
        /// <summary>
        /// Sets the width, clamped to the allowed range.
        /// </summary>
        /// <param name="width">
        /// Horizontal cell count.
        /// </param>
        public void SetWidth(int width)
        { Width = (width < WIDTH_MIN) ? WIDTH_MIN : (width > WIDTH_MAX) ? WIDTH_MAX : width; }
        
        
        /// <summary>
        /// Sets the height, clamped to the allowed range.
        /// </summary>
        /// <param name="height">
        /// Vertical cell count.
        /// </param>
        public void SetHeight(int height)
        { Height = (height < HEIGHT_MIN) ? HEIGHT_MIN : (height > HEIGHT_MAX) ? HEIGHT_MAX : height; }
        
        
        /// <summary>
        /// Sets width and height, each clamped to the allowed range.
        /// </summary>
        /// <param name="width">
        /// Horizontal cell count.
        /// </param>
        /// <param name="height">
        /// Vertical cell count.
        /// </param>
        public void SetSize(int width, int height)
        {
            // Same clamping as SetWidth/SetHeight; all three must change together if the limits
            // change.
            Width = (width < WIDTH_MIN) ? WIDTH_MIN : (width > WIDTH_MAX) ? WIDTH_MAX : width;            
            Height = (height < HEIGHT_MIN) ? HEIGHT_MIN : (height > HEIGHT_MAX) ? HEIGHT_MAX : height;            
        }

        //  #-------- CP_FlexiGrid

    }
    
}
