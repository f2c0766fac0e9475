/*
 * Holds a text label paired with a System.Drawing point for game history.
 */
namespace Turbo {
	public struct GameHistoryPoint {
		public System.Drawing.Point Point;
		public string Label;
        public GameHistoryPoint(string label, System.Drawing.Point point){
			Label = label;
			Point = point;
		}
	}
}
