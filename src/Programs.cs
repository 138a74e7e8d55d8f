using System.Collections.Generic;
using System.Xml.Serialization;

namespace PT32USB
{
    [XmlRoot("Programs")]
    public class Programs
    {
        #region Constructor
        /// <summary>
        /// Starts with nine default programs; LoadPrograms writes this list when Programs.xml is
        /// missing or unreadable.
        /// </summary>
        public Programs()
        {
            programy = new List<Programy>();
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
            programy.Add(new Programy());
        }
        #endregion
        [XmlElement("Program")]
        public List<Programy> programy { get; set; }
    }
}
