/*
 * Holds one measurement: its id, value, channel, lac and error, the picture it belongs to, free
 * text, and how and where its marker is drawn. Two coordinate pairs keep the measure location
 * apart from the point location.
 */
using System.Drawing;

namespace MainSolution
{
    public class IHCMeasure
    {
        public int measureId;
        public double measureValue;
        public int channel;
        public int lac;
        public double error;
        public string pictureName;
        /// <summary>
        /// These start as empty strings, so a measure built with the parameterless constructor has
        /// non-null text here.
        /// </summary>
        public string info = "";
        public string note = "";
        public bool visible;
        public PointType pointType;
        public int pointDimension;
        public int pointScale;
        public int xMeasureLocation;
        public int yMeasureLocation;
        public int xPointLocation;
        public int yPointLocation;

        /// <summary>
        /// Leaves numeric fields at zero, pictureName null and visible false.
        /// </summary>
        public IHCMeasure()
        { }

        public IHCMeasure(int measureId, double measureValue, int ch, int lac, double error, string pictureName,
            string info, string note, bool visible, PointType pointType, int pointDimension, int pointScale, Color pointColor,
            int xMeasureLocation, int yMeasureLocation, int xPointLocation, int yPointLocation)
        {
            this.measureId = measureId;
            this.measureValue = measureValue;
            this.channel = ch;
            this.lac = lac;
            this.error = error;
            this.pictureName = pictureName;
            this.info = info;
            this.note = note;
            this.visible = visible;
            this.pointType = pointType;
            this.pointDimension = pointDimension;
            this.pointScale = pointScale;
            this.xMeasureLocation = xMeasureLocation;
            this.yMeasureLocation = yMeasureLocation;
            this.xPointLocation = xPointLocation;
            this.yPointLocation = yPointLocation;
        }
    }
}
