/*
 * Groups up to 10 single restrictions as a union or an intersection. unionOf and intersectionOf
 * hold member counts, not links.
 */
namespace OntoLog.Struct
{
    public class OntoMRestriction
    {
        public int unionOf, intersectionOf;
        public OntoSRestriction[] ontoRestrict;
        
        public OntoMRestriction()
        {
            ontoRestrict = new OntoSRestriction[10];
            for (int i = 0; i < 10; i++)
                ontoRestrict[i] = new OntoSRestriction();
        }
    }
}
