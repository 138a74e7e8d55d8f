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
        [XmlIgnore]
        public List<Programy> programy { get; set; }
        /// <summary>
        /// The serializer sets an array whole, so a loaded file replaces the nine defaults rather
        /// than being added after them.
        /// </summary>
        [XmlElement("Program")]
        public Programy[] poleProgramu
        {
            get { return programy.ToArray(); }
            set { programy = new List<Programy>(value); }
        }
    }
}
