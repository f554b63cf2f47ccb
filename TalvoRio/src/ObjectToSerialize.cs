using System;
using System.Runtime.Serialization;

namespace TalvoRio
{
    /// <summary>
    /// The content of a project file (.tprj): the chart panel with its chart and tiles.
    /// </summary>
    [Serializable]
    public class ObjectToSerialize : ISerializable
    {
        private ChartPanel chartPanelData;

        /// <summary>
        /// Gets or Sets the chart panel that is saved or was loaded.
        /// </summary>
        public ChartPanel ChartPanelData
        {
            get
            {
                return this.chartPanelData;
            }
            set
            {
                this.chartPanelData = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ObjectToSerialize()
        {
        }

        /// <summary>
        /// The deserialization constructor.
        /// </summary>
        public ObjectToSerialize(SerializationInfo info, StreamingContext ctxt)
        {
            this.chartPanelData = (ChartPanel)info.GetValue("ChartPanel", typeof(ChartPanel));
        }

        /// <summary>
        /// Fills the serialization data.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("ChartPanel", this.chartPanelData);
        }
    }
}
