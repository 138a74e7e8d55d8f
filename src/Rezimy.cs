/*
 * Holds a set of mode values that XmlSerializer writes under a "Modes" root element. Deserializing
 * first runs the public parameterless constructor, so any property missing from the XML keeps the
 * default assigned there.
 */
using System;
using System.Xml.Serialization;

namespace PT32USB
{
    [XmlRoot("Modes")]
    public class Rezimy
    {
        public byte rezim {get; set;}
        public byte program { get; set; }

        public double ateplota { get; set; }
        public double mteplota { get; set; }

        public bool dovolena { get; set; }
        public double dteplota { get; set; }
        public DateTime navrat { get; set; }

        public byte hodina { get; set; }
        public byte minuta { get; set; }


        public Rezimy()
        {
            rezim = 0;
            program = 1;
            ateplota = 18;
            mteplota = 21;
            dovolena = false;
            dteplota = 15;
            navrat = DateTime.Parse("1.1.2014");
            hodina = 12;
            minuta = 0;
        }
    }
}
