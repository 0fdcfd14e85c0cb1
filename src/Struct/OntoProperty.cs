/*
 * Holds one property: domain and range classes in fixed 10-slot arrays, links to an inverse and a
 * parent property, and characteristic flags that Analize sets.
 */
namespace OntoLog.Struct
{
    public class OntoProperty
    {
        public string strID;
        public string strComment;
        public string strLabel;
        public OntoClass[] domainList;
        public OntoClass[] rangeList;
        public OntoProperty inverseOf;
        public OntoProperty subPropertyOf;
        public bool isFunctional, isSymetric, isTransitive, isInverse;
        /// <summary>
        /// Only entries below these counts are meaningful. isValidRestriction iterates exactly
        /// these.
        /// </summary>
        public int iNrDomain, iNrRange;
        public string value;

        public OntoProperty()
        {
            domainList = new OntoClass[10];
            rangeList = new OntoClass[10];
            this.isInverse = this.isTransitive = this.isSymetric = this.isFunctional = false;
        }

        public OntoProperty(string id, string comment, string label)
        {
            strID = id;
            strComment = comment;
            strLabel = label;
            domainList = new OntoClass[10];
            rangeList = new OntoClass[10];
            this.isInverse = this.isTransitive = this.isSymetric = this.isFunctional = false;
        }        
    }
}
