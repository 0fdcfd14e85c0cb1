/*
 * Holds one ontology class with its id, text, parent, disjoint, union, intersection and complement
 * links, enumerated values, and the restrictions Analize attaches. Every array has a fixed
 * capacity, and the iNr counters say how many leading entries are meaningful, because the
 * restriction arrays start filled with default objects rather than null.
 */
namespace OntoLog.Struct
{
    public class OntoClass
    {
        public string strID;
        public string strComment;
        public string strLabel;
        public int iNrDisjoint;
        public int iNrUnion;
        public int iNrIntersection;
        /// <summary>
        /// Set from a subClassOf naming one class. existSubClassOf follows this chain upward.
        /// </summary>
        public OntoClass subClassOf;
        public OntoClass[] disjointWith;
        public OntoClass[] unionOf;
        public OntoClass[] intersectionOf;
        public OntoClass complementOf;
        /// <summary>
        /// No count is kept; unused slots are null.
        /// </summary>
        public string[] values;
        public OntoSRestriction[] restrictS;
        public OntoMRestriction[] restrictM;
        
        public int iNrSRestrict;
        public int iNrMRestrict;
   
        public OntoClass ()
        {
            strID = strComment = strLabel = "";
            disjointWith = new OntoClass [10];
            unionOf = new OntoClass[10];
            intersectionOf = new OntoClass[10];
            restrictS = new OntoSRestriction[10];
            // Each class allocates 10 + 5 × 10 = 60 OntoSRestriction objects, and each of those
            // builds its own OntoProperty.
            for (int i = 0; i < 10; i++)
                restrictS[i] = new OntoSRestriction();
            restrictM = new OntoMRestriction[5];
            for (int i = 0; i < 5; i++)
                restrictM[i] = new OntoMRestriction();
            values = new string[10];
        }
        
        public OntoClass(string id, string comment, string label)
        {
            strID = id;
            strComment = comment;
            strLabel = label;
            disjointWith = new OntoClass[10];
            unionOf = new OntoClass[10];
            intersectionOf = new OntoClass[10];
            restrictS = new OntoSRestriction[10];
            for (int i = 0; i < 10; i++)
                restrictS[i] = new OntoSRestriction();
            restrictM = new OntoMRestriction[5];
            for (int i = 0; i < 5; i++)
                restrictM[i] = new OntoMRestriction();
            values = new string[10];
        }
    }
}
