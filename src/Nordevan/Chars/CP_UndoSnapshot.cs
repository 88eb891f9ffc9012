namespace Nordevan.Chars
{
	/**
		The Undo snapshot is simply a copy of whatever data needs
		tracking for undo/redo - characters, tiles, and the map.
	*/

	public class CP_UndoSnapshot
	{
		// Characters.
		public CP_CharImageArray Chars;

		// Tiles.
		public CP_TileArray Tiles;

		// Map.
		public SOLDENIA_Map Map;

		/// <summary>
		/// A null project, or any null part of it, leaves that field null, so a snapshot can hold
		/// no undo data for chars, tiles or map.
		/// </summary>
		public CP_UndoSnapshot(CP_Project project)
		{
			Chars = null;
			Tiles = null;
			Map = null;
			if(project == null)
				return;
			// Null instances will just be null in snapshots,
			// so no undo data for them.
			if(project.Chars != null)
				Chars = project.Chars.Copy();
			if(project.Tiles != null)
				Tiles = project.Tiles.Copy();
			if(project.Map != null)
				Map = project.Map.Copy();
		}
	}

}
