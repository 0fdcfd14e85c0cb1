/*
 * One restriction on a property: filler classes in rClass counted by iNrClasa, quantifier flags
 * and cardinalities.
 */
namespace OntoLog.Struct
{
    public class OntoSRestriction
    {
        public OntoProperty rProperty;
        public OntoClass[] rClass;
        public bool bAllValues, bSomeValuesFrom, bHasValue;
        public int iMinCard, iMaxCard, iCard;
        public int iNrUnionOf, iNrIntesectOf, iNrClasa;

        public OntoSRestriction()
        {
            // Never null after construction, so a restriction without onProperty still has a
            // property, one with no domain.
            rProperty = new OntoProperty();
            rClass = new OntoClass[10];
            bSomeValuesFrom=bHasValue=bAllValues=false;
            iCard=iMaxCard=iMinCard=0;
        }
    }
}
