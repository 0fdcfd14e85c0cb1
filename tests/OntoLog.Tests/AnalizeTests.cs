/*
 * Each test writes an XML ontology to a temporary file through Check, runs DoAnalize on it, and
 * then checks the lists and lookups that Analize exposes. Fixtures are built by string
 * concatenation. strFamily is a whole document. strPeople opens a document that a tail such as
 * strHasChild must close. Restriction builds restriction elements on hasChild.
 */
using System.IO;
using System.Xml;
using OntoLog.Struct;
using Xunit;

namespace OntoLog.Tests
{
    public class AnalizeTests
    {
        /// <summary>
        /// The tests index results by position, so the declaration order matters: classes are
        /// Person 0, Man 1, Woman 2, Parent 3, and properties are hasChild 0, hasParent 1.
        /// </summary>
        const string strFamily =
            "<ontology>" +
            "<class id=\"Person\"><label>Person</label><comment/></class>" +
            "<class id=\"Man\"><subClassOf><class id=\"Person\"/></subClassOf><disjointWith><class id=\"Woman\"/></disjointWith></class>" +
            "<class id=\"Woman\"><subClassOf><class id=\"Person\"/></subClassOf><complementOf><class id=\"Man\"/></complementOf><disjointWith><class id=\"Parent\"/></disjointWith></class>" +
            "<class id=\"Parent\"><subClassOf><class id=\"Person\"/></subClassOf>" +
            "<subClassOf><restriction><onProperty><property id=\"hasChild\"/></onProperty><minCardinality>1</minCardinality></restriction></subClassOf></class>" +
            "<property id=\"hasChild\"><domain><class id=\"Person\"/></domain><range><class id=\"Person\"/></range></property>" +
            "<property id=\"hasParent\"><inverseOf><property id=\"hasChild\"/></inverseOf><functionalProperty/></property>" +
            "</ontology>";

        /// <summary>
        /// The ontology element is left open here, so every use appends a fragment that ends in
        /// &lt;/ontology&gt;.
        /// </summary>
        const string strPeople =
            "<ontology><class id=\"Person\"/><class id=\"Car\"/>" +
            "<class id=\"Man\"><subClassOf><class id=\"Person\"/></subClassOf></class>" +
            "<class id=\"Woman\"><subClassOf><class id=\"Person\"/></subClassOf></class>";

        /// <summary>
        /// Declares hasChild with domain and range Person, then closes the document that strPeople
        /// opened.
        /// </summary>
        const string strHasChild =
            "<property id=\"hasChild\"><domain><class id=\"Person\"/></domain><range><class id=\"Person\"/></range></property></ontology>";

        /// <summary>
        /// Analize takes a file path, so the XML goes to a temp file. The file is deleted right
        /// after DoAnalize, so later assertions rely only on what an holds.
        /// </summary>
        static bool Check(string strXml, out Analize an)
        {
            string strFile = Path.GetTempFileName();
            File.WriteAllText(strFile, strXml);
            an = new Analize(strFile);
            bool bOk = an.DoAnalize();
            File.Delete(strFile);
            return bOk;
        }

        /// <summary>
        /// For example, Restriction("someValuesFrom", "&lt;class id=\"Man\"/&gt;") yields a
        /// restriction on hasChild whose someValuesFrom element wraps the Man class.
        /// </summary>
        static string Restriction(string strValues, string strClasses)
        {
            return "<restriction><onProperty><property id=\"hasChild\"/></onProperty><" + strValues + ">" + strClasses + "</" + strValues + "></restriction>";
        }

        [Fact]
        public void ChecksAConsistentOntology()
        {
            Analize an;
            Assert.True(Check(strFamily, out an));
        }

        [Fact]
        public void ReadsTheClasses()
        {
            Analize an;
            Check(strFamily, out an);
            OntoClass[] classList = an.getAllOntoClass();
            Assert.Equal(4, an.getOntoClassNr());
            Assert.Equal("Person", classList[0].strLabel);
            // Man's disjointWith is declared only on Man and Woman's complementOf only on Woman,
            // yet both directions are expected to be linked.
            Assert.Same(classList[0], classList[1].subClassOf);
            Assert.Same(classList[2], classList[1].disjointWith[0]);
            Assert.Same(classList[1], classList[2].disjointWith[0]);
            // Woman ends with 2 disjoint classes: Man, linked from Man's declaration, and Parent,
            // from her own.
            Assert.Equal(2, classList[2].iNrDisjoint);
            Assert.Same(classList[1], classList[2].complementOf);
            Assert.Same(classList[2], classList[1].complementOf);
            Assert.Equal(1, classList[3].iNrSRestrict);
            Assert.Equal("hasChild", classList[3].restrictS[0].rProperty.strID);
            Assert.Equal(1, classList[3].restrictS[0].iMinCard);
        }

        [Fact]
        public void ReadsMoreClassesAndPropertiesThanTheFirstListsHeld()
        {
            Analize an;
            string strXml = "<ontology>";
            // Builds 51 classes and 51 properties. Both counts must come back as 51, so no entry
            // may be lost as the lists fill.
            for (int i = 0; i < 51; i++)
                strXml += "<class id=\"C" + i + "\"/><property id=\"p" + i + "\"/>";
            Assert.True(Check(strXml + "</ontology>", out an));
            Assert.Equal(51, an.getOntoClassNr());
            Assert.Equal(51, an.getOntoPropertyNr());
        }

        [Fact]
        public void ReadsTheProperties()
        {
            Analize an;
            Check(strFamily, out an);
            OntoProperty[] propertyList = an.getAllOntoProperty();
            Assert.Equal(2, an.getOntoPropertyNr());
            Assert.Equal("Person", propertyList[0].domainList[0].strID);
            Assert.Equal("Person", propertyList[0].rangeList[0].strID);
            Assert.Same(propertyList[0], propertyList[1].inverseOf);
            Assert.Same(propertyList[1], propertyList[0].inverseOf);
            Assert.True(propertyList[1].isFunctional);
        }

        [Fact]
        public void FindsByIdOrNull()
        {
            Analize an;
            Check(strFamily, out an);
            Assert.Equal("Man", an.getOntoClass("Man").strID);
            Assert.Null(an.getOntoClass("Car"));
            // getOntoProperty is called both with an explicit list and count and with the id
            // alone.
            Assert.Equal("hasParent", an.getOntoProperty("hasParent", an.getAllOntoProperty(), an.getOntoPropertyNr()).strID);
            Assert.Null(an.getOntoProperty("hasCar"));
        }

        [Fact]
        public void TellsWhetherAClassIsUnderAnother()
        {
            Analize an;
            Check(strFamily, out an);
            Assert.True(an.existSubClassOf(an.getOntoClass("Person"), an.getOntoClass("Man")));
            // The argument order is (ancestor, descendant), and a class counts as lying under
            // itself.
            Assert.True(an.existSubClassOf(an.getOntoClass("Man"), an.getOntoClass("Man")));
            Assert.False(an.existSubClassOf(an.getOntoClass("Man"), an.getOntoClass("Person")));
        }

        [Fact]
        public void ReadsOneRestriction()
        {
            Analize an;
            Check(strFamily, out an);
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(Restriction("allValuesFrom", "<unionOf><class id=\"Man\"/><class id=\"Woman\"/></unionOf>"));
            // With allValuesFrom, bAllValues is set, and the two union members fill rClass in
            // document order, giving iNrUnionOf 2.
            OntoSRestriction osr = an.readXMLSRestrict(xDoc.DocumentElement);
            Assert.True(osr.bAllValues);
            Assert.Equal(2, osr.iNrUnionOf);
            Assert.Equal("Woman", osr.rClass[1].strID);

            xDoc.LoadXml(Restriction("someValuesFrom", "<class id=\"Car\"/>"));
            // Car is not declared in strFamily, so the restriction yields null. Passing the
            // onProperty child instead of a restriction element also yields null.
            Assert.Null(an.readXMLSRestrict(xDoc.DocumentElement));
            Assert.Null(an.readXMLSRestrict(xDoc.DocumentElement.FirstChild));
        }

        [Fact]
        public void ReadsAUnionOfRestrictions()
        {
            Analize an;
            string strUnion = "<class id=\"Parent\"><subClassOf><class id=\"Person\"/></subClassOf><subClassOf><unionOf>" +
                Restriction("someValuesFrom", "<class id=\"Man\"/>") + Restriction("someValuesFrom", "<class id=\"Woman\"/>") +
                "</unionOf></subClassOf></class>";
            // Both restrictions inside one unionOf form a single restrictM entry with unionOf 2,
            // keeping their order.
            Assert.True(Check(strPeople + strUnion + strHasChild, out an));
            OntoClass oc = an.getOntoClass("Parent");
            Assert.Equal(1, oc.iNrMRestrict);
            Assert.Equal(2, oc.restrictM[0].unionOf);
            Assert.Equal("hasChild", oc.restrictM[0].ontoRestrict[0].rProperty.strID);
            Assert.Equal("Man", oc.restrictM[0].ontoRestrict[0].rClass[0].strID);
            Assert.Equal("Woman", oc.restrictM[0].ontoRestrict[1].rClass[0].strID);
        }

        [Fact]
        public void RefusesAClassOutOfRangeWhateverItsPlace()
        {
            Analize an;
            string strOwner = "<class id=\"Owner\"><subClassOf>";
            string strEnd = "</subClassOf></class><property id=\"hasChild\"><domain><class id=\"Owner\"/></domain><range><class id=\"Person\"/></range></property></ontology>";
            // hasChild's range is Person. A union member such as Car, which is not under Person,
            // must make DoAnalize fail whether it comes first or second, while Man and Person
            // together pass.
            Assert.False(Check(strPeople + strOwner + Restriction("allValuesFrom", "<unionOf><class id=\"Car\"/><class id=\"Person\"/></unionOf>") + strEnd, out an));
            Assert.False(Check(strPeople + strOwner + Restriction("allValuesFrom", "<unionOf><class id=\"Person\"/><class id=\"Car\"/></unionOf>") + strEnd, out an));
            Assert.True(Check(strPeople + strOwner + Restriction("allValuesFrom", "<unionOf><class id=\"Man\"/><class id=\"Person\"/></unionOf>") + strEnd, out an));
        }

        /// <summary>
        /// Each row is appended to strPeople and must make DoAnalize return false. The rows are:
        /// Person declared again; a property whose domain names the undeclared Truck; a restriction
        /// on hasChild from Wheel, which is not under Person; an intersectionOf with one member;
        /// and a unionOf with one member.
        /// </summary>
        [Theory]
        [InlineData("<class id=\"Person\"/>" + strHasChild)]
        [InlineData("<property id=\"hasCar\"><domain><class id=\"Truck\"/></domain></property></ontology>")]
        [InlineData("<class id=\"Wheel\"><subClassOf><restriction><onProperty><property id=\"hasChild\"/></onProperty><someValuesFrom><class id=\"Man\"/></someValuesFrom></restriction></subClassOf></class>" + strHasChild)]
        [InlineData("<class id=\"Parent\"><subClassOf><intersectionOf><class id=\"Man\"/></intersectionOf></subClassOf></class>" + strHasChild)]
        [InlineData("<class id=\"Parent\"><subClassOf><unionOf><class id=\"Man\"/></unionOf></subClassOf></class>" + strHasChild)]
        public void RefusesAnInconsistentOntology(string strRest)
        {
            Analize an;
            Assert.False(Check(strPeople + strRest, out an));
        }
    }
}
