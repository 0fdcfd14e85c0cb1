/*
 * Loads an ontology from an XML file into arrays of OntoClass and OntoProperty objects linked to
 * each other by reference, with restrictions attached to the classes. DoAnalize runs three
 * readers, and each one parses the file again: classes first, then properties, which look classes
 * up by id for their domain and range, then restrictions, which need both lists. The class and
 * property readers each make two walks. The first creates one object per id and rejects
 * duplicates. The second resolves cross references, so an element may name one declared later in
 * the file. A false result comes from causes such as a duplicate id, an unknown class in a list or
 * an invalid restriction, and entries filled before that point stay in place.
 */
using System;
using OntoLog.Struct;
using System.Windows.Forms;
using System.Xml;

namespace OntoLog.Struct
{
    public class Analize
    {
        /// <summary>
        /// Number of filled slots at the front of classList. Every class lookup scans only this
        /// prefix, and readXMLClass raises it as each class is created.
        /// </summary>
        int iNrClass;
        /// <summary>
        /// Number of filled slots at the front of propertyList. Every property lookup scans only
        /// this prefix.
        /// </summary>
        int iNrProperty;
        /// <summary>
        /// Path handed to XmlDocument.Load by each of the three readers, so one DoAnalize parses
        /// the file three times.
        /// </summary>
        string strFilename;

        /// <summary>
        /// Replaced in readXMLClass by an array sized to the root's child count. Until then
        /// getAllOntoClass returns these 50 null slots.
        /// </summary>
        OntoClass[] classList=new OntoClass [50];
        /// <summary>
        /// Replaced in readXMLProperty by an array sized to the root's child count. Until then
        /// getAllOntoProperty returns these 20 null slots.
        /// </summary>
        OntoProperty[] propertyList=new OntoProperty [20];
        
        OntoSRestriction[] restrictionList=new OntoSRestriction [50];

        /// <summary>
        /// Only stores the path. Nothing is read until DoAnalize or one of the public readers is
        /// called.
        /// </summary>
        public Analize(string filename)
        {
            strFilename = filename;
        }

        public bool DoAnalize()
        {
            // The non-short-circuit & runs readXMLClass and then readXMLProperty even if the first
            // fails. The && then skips readXMLRestriction unless both succeeded. The order matters
            // because domains and ranges are resolved through getOntoClass, and restrictions need
            // both classes and properties.
            if (readXMLClass() & readXMLProperty() && readXMLRestriction())
                return true;
            else
                return false;
        }


        //PROPERTIES-----

        private int existOntoProperty(string id)
        {
            // Returns the index of the first property in the filled prefix whose id matches, or
            // -1. readXMLProperty takes -1 to mean the id is new.
            int pos, k;
            pos = -1;
            for (k = 0; k < iNrProperty; k++)
                if (propertyList[k].strID.Equals(id))
                {
                    pos = k;
                    return pos;
                }

            return pos;
        }

        public OntoProperty[] getAllOntoProperty()
        {
            // Returns the array itself, not a copy. Its length is the root's child count, so slots
            // from getOntoPropertyNr() onward are null.
            return propertyList;
        }

        public int getOntoPropertyNr()
        {
            return iNrProperty;
        }

        public OntoProperty getOntoProperty(string id)
        {
            // Same scan as existOntoProperty, but it returns the object, or null when the id is
            // absent. The == operator on strings compares their contents.
            for (int i = 0; i < iNrProperty; i++)
                if (propertyList[i].strID == id)
                    return propertyList[i];

            return null;
        }

        public OntoProperty getOntoProperty(string id, OntoProperty[] propertyList, int iNrPr)
        {
            // Scans the caller's array over its first iNrPr entries. The parameter hides the
            // propertyList field inside this method.
            for (int i = 0; i < iNrPr; i++)
                if (propertyList[i].strID == id)
                    return propertyList[i];

            return null;
        }

        /// <summary>
        /// This is public, but called alone it cannot resolve domains or ranges: getOntoClass finds
        /// nothing until readXMLClass has filled classList, so any class reference makes it return
        /// false.
        /// </summary>
        public bool readXMLProperty()
        {
            int iDomain, iRange;
            int iNrProp = 0;

            XmlAttributeCollection xmlAttr;
            string strPropertyID;
            // strComment and strLabel stay empty here. Only the comment is filled later, from a
            // comment child in the second walk.
            string strComment=""; 
            string strLabel="";
            XmlDocument xDoc = new XmlDocument();
            // With no resolver set, external resources that the file refers to, such as a DTD, are
            // not fetched.
            xDoc.XmlResolver = null;
            // Load throws if the file is missing or not well-formed XML. The exception leaves
            // DoAnalize instead of becoming a false result.
            xDoc.Load(strFilename);
            // The XPath "/" selects the document node. Its LastChild is the last top-level node,
            // normally the root element whose children are the class and property declarations.
            XmlNode root = xDoc.SelectSingleNode("/").LastChild;
            // One slot per child of the root always suffices, since at most that many property
            // elements exist. Slots for children of other kinds stay null.
            propertyList = new OntoProperty[root.ChildNodes.Count];
            
            // First walk: create an empty property for each id, so the second walk can link to
            // properties declared further down.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "property")
                {
                    xmlAttr = node.Attributes;
                    // If an element has no id attribute, the indexer returns null and reading
                    // Value throws.
                    strPropertyID = xmlAttr["id"].Value;
                   
                    // A repeated id stops the whole read. For two elements with id p, the first
                    // takes slot 0 and raises iNrProperty to 1; the second then finds position 0,
                    // so false is returned.
                    if (existOntoProperty(strPropertyID) == -1)
                    {
                        propertyList[iNrProp] = new OntoProperty(strPropertyID, strLabel, strComment);
                        iNrProp++;
                    }
                    else
                        return false;
                }
                // Updated after every child rather than after the loop, so existOntoProperty
                // already sees the properties added earlier in this walk.
                iNrProperty = iNrProp;
            }

            // Second walk: every property now exists, so references between properties resolve
            // whatever their order in the file.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "property")
                {
                    // The counters restart per property element, not per range or domain child.
                    // Several range children of one property therefore append to the same list.
                    iDomain = 0; iRange = 0;
                    OntoProperty op = getOntoProperty(node.Attributes["id"].Value);
                    if (op != null)
                    {
                        foreach (XmlNode node2 in node.ChildNodes)
                        {
                            switch (node2.Name)
                            {
                                case "comment": op.strComment = node2.InnerText; break;
                                case "inverseOf":
                                    OntoProperty opInv = getOntoProperty(node2.FirstChild.Attributes["id"].Value);
                                    // The link is made only when the named property is not op's
                                    // superproperty as known so far. A subPropertyOf child that
                                    // appears later in the same element has not been read yet.
                                    if (op.subPropertyOf != opInv)
                                    {
                                        op.inverseOf = opInv;
                                        op.isInverse = true;
                                        // The back link is set only if the other property is not
                                        // already marked inverse. Example: for p inverseOf q,
                                        // p.inverseOf becomes q, and q.inverseOf becomes p unless
                                        // q was linked earlier.
                                        if (!opInv.isInverse)
                                        {
                                            opInv.isInverse = true;
                                            opInv.inverseOf = op;
                                        }
                                    }
                                    break;
                                case "subPropertyOf":
                                    // Only a lone property child is taken. Any other content
                                    // leaves subPropertyOf as it was, and an unknown id sets it to
                                    // null.
                                    if ((node2.ChildNodes.Count == 1) && (node2.FirstChild.Name == "property"))
                                        op.subPropertyOf = getOntoProperty(node2.FirstChild.Attributes["id"].Value);
                                    break;
                                case "value": op.value = node2.InnerText; break;

                                case "range":
                                    // Non-class children are skipped, and an unknown class id
                                    // fails the whole read. rangeList holds 10 classes, so an
                                    // eleventh throws IndexOutOfRangeException.
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "class")
                                        {
                                            OntoClass oc = getOntoClass(node3.Attributes["id"].Value);
                                            if (oc != null) op.rangeList[iRange++] = oc;
                                            else
                                                return false;
                                        }
                                    }
                                    op.iNrRange = iRange;
                                    break;
                                case "domain":
                                    // Same handling as range: non-class children are skipped, an
                                    // unknown class fails the read, and domainList holds 10
                                    // entries.
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "class")
                                        {
                                            OntoClass oc = getOntoClass(node3.Attributes["id"].Value);
                                            if (oc != null) op.domainList[iDomain++] = oc;
                                            else
                                                return false;
                                        }
                                    }
                                    op.iNrDomain = iDomain;
                                    break;
                                // These flags are set by the mere presence of the element; its
                                // content is not read.
                                case "functionalProperty": op.isFunctional = true; break;
                                case "symetricalProperty": op.isSymetric = true; break;
                                case "transitiveProperty": op.isTransitive = true; break;
                               
                            }
                        }
                    }
                    else
                        return false;
                }
            }
            // Reached only when every property element and all of its class references resolved.
            return true;
        }

        //CLASS--------------

        private int existOntoClass(string id)
        {
            // Returns the index of the first class in the filled prefix whose id matches, or -1.
            // readXMLClass takes -1 to mean the id is new.
            int pos, k;
            pos = -1;
            for (k = 0; k < iNrClass; k++)
                if (classList[k].strID.Equals(id))
                {
                    pos = k;
                    return pos;
                }

            return pos;
        }

        public OntoClass[] getAllOntoClass()
        {
            // Returns the array itself. Its length is the root's child count, so slots from
            // getOntoClassNr() onward are null.
            return classList;
        }

        public int getOntoClassNr()
        {
            return iNrClass;
        }

        public OntoClass getOntoClass(string id)
        {
            // Linear scan over the filled prefix. The property and restriction readers depend on
            // it, so it returns null for every id until readXMLClass has run.
            for (int i = 0; i < iNrClass; i++)
                if (classList[i].strID == id)
                    return classList[i];

            return null;
        }

        public OntoClass getOntoClass(string id, OntoClass[] classList, int iNrCl)
        {
            // Scans the caller's array over its first iNrCl entries. The parameter hides the
            // classList field inside this method.
            for (int i = 0; i < iNrCl; i++)
                if (classList[i].strID == id)
                    return classList[i];

            return null;
        }

        private void addDisjointClass(OntoClass c1, OntoClass toC2)
        {
            // Appends c1 to toC2's disjoint list unless it is already there, so calling this in
            // both directions records a pair once on each side. A null argument does nothing, and
            // the list holds 10 entries. Equals compares references, because OntoClass does not
            // override it.
            int absent = 1;
            if ((c1 != null) && (toC2 != null))
            {
                for (int j = 0; j < toC2.iNrDisjoint; j++)
                    if (toC2.disjointWith[j].Equals(c1))
                        absent = 0;
                if (absent == 1)
                    toC2.disjointWith[toC2.iNrDisjoint++] = c1;
            }
            
        }
        /// <summary>
        /// Uses the same two-walk scheme as readXMLProperty. It creates one class per id and
        /// rejects duplicates. Then it fills label, comment, parent, values and class expressions.
        /// </summary>
        private bool readXMLClass()
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(strFilename);
            XmlNode root=xDoc.SelectSingleNode("/").LastChild;
            // One slot per child of the root is enough for all class elements. The remaining slots
            // stay null.
            classList = new OntoClass[root.ChildNodes.Count];

            XmlAttributeCollection xmlAttr;
            int i = 0, iUnion=0, iIntersect=0;
            string strID;
            string strLabel = "", strComment = "";
            
            foreach (XmlNode node in root.ChildNodes)
            {
              if (node.Name == "class")
              {
                xmlAttr = node.Attributes;
                strID = xmlAttr["id"].Value;
                if (existOntoClass(strID) == -1)
                {
                  // Created with an empty comment and label, which the second walk overwrites from
                  // label and comment children.
                  classList[i] = new OntoClass(strID, strComment, strLabel);
                  i++;
                }
                else
                  return false;
                 
              }
              // Updated after every child, so existOntoClass already sees the classes created
              // earlier in this walk.
              iNrClass=i;
            }

            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "class")
                {
                    // Restart per class element, not per unionOf or intersectionOf child, so
                    // several such children of one class append to one list.
                    iUnion = 0; iIntersect = 0;
                    OntoClass oc = getOntoClass(node.Attributes["id"].Value);
                    if (oc != null)
                    {
                        foreach (XmlNode node2 in node.ChildNodes)
                        {
                            switch (node2.Name)
                            {
                                case "label": oc.strLabel = node2.InnerText; break;
                                case "comment": oc.strComment = node2.InnerText; break;
                                // A subClassOf holding a restriction or class expression is
                                // ignored here and read by readXMLRestriction. An unknown class id
                                // sets subClassOf to null.
                                case "subClassOf":
                                    //Unique class
                                    if ((node2.ChildNodes.Count == 1) && (node2.FirstChild.Name == "class"))
                                        oc.subClassOf = getOntoClass(node2.FirstChild.Attributes["id"].Value);
                                    break;
                                case "values":
                                    // Restarts for each values element, so a second values child
                                    // overwrites from slot 0. No count is stored, unused slots
                                    // stay null, and the array holds 10 strings.
                                    int iVal = 0;
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "value")
                                            oc.values[iVal++] = node3.InnerText;
                                    }
                                    break;
                                case "disjointWith":
                                    // Recorded on both sides. Example: if A lists B, then B goes
                                    // into A's list and A into B's. If B later lists A, both
                                    // entries are found and nothing is added.
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "class")
                                        {
                                            OntoClass oc2=getOntoClass(node3.Attributes["id"].Value);
                                            if (oc2 != null)
                                            {
                                                addDisjointClass(oc2, oc);
                                                addDisjointClass(oc, oc2);
                                            }
                                            else
                                                return false;
                                        }
                                    }
                                    break;

                                case "unionOf":
                                    // Unknown member ids fail the whole read. unionOf holds 10
                                    // members.
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "class")
                                        {
                                            OntoClass oc2 = getOntoClass(node3.Attributes["id"].Value);
                                            if (oc2 != null)
                                                oc.unionOf[iUnion++] = oc2;
                                            else
                                                return false;
                                        }
                                    }
                                    oc.iNrUnion = iUnion;
                                    break;
                                case "intersectionOf": 
                                    // Same as unionOf, but filling intersectionOf and
                                    // iNrIntersection, also with 10 slots.
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "class")
                                        {
                                            OntoClass oc2 = getOntoClass(node3.Attributes["id"].Value);
                                            if (oc2 != null)
                                                oc.intersectionOf[iIntersect++] = oc2;
                                            else
                                                return false;
                                        }
                                    }
                                    oc.iNrIntersection = iIntersect;
                                    break;

                                case "complementOf":
                                    // Set in both directions. With several class children, the
                                    // last one wins on oc, while earlier ones keep their link back
                                    // to oc.
                                    foreach (XmlNode node3 in node2.ChildNodes)
                                    {
                                        if (node3.Name == "class")
                                        {
                                            OntoClass oc2 = getOntoClass(node3.Attributes["id"].Value);
                                            if (oc2 != null)
                                            {
                                                oc.complementOf = oc2;
                                                oc2.complementOf = oc;
                                            }
                                            else
                                                return false;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else
                        return false;
                }
            }
            return true;
        }
        
        /*This function returns true if subCl is c1 or derives from c1 through its subClassOf chain
         * */
        public bool existSubClassOf(OntoClass c1, OntoClass subCl)
        {
            // Moves one subClassOf link up per call. Example: with C under B under A,
            // existSubClassOf(A, C) checks C, then B, then A and returns true. A class without a
            // parent that is not c1 ends the walk with false.
            if (subCl.Equals(c1))
                return true;
            else
                if (subCl.subClassOf != null)
                    return existSubClassOf(c1, subCl.subClassOf);
                else
                    return false;
        }

        /// <summary>
        /// c must be, or descend from, one of the property's domain classes. Each of the first
        /// iNrClasa filler classes must be, or descend from, one of its range classes.
        /// </summary>
        private bool isValidRestriction(OntoClass c, OntoSRestriction r)
        {
            bool ok=false;
            // When rClass[0] is null, as for a restriction with only onProperty and a cardinality,
            // the checks are skipped and the result below is true.
            if ((c!=null) && (r!=null) && (r.rClass[0] != null))
            {
                OntoProperty op = r.rProperty;
                int j;
                // A property with no domain classes leaves ok false, so any restriction with a
                // filler class on it is rejected.
                for (j = 0; j < op.iNrDomain; j++)
                    if (existSubClassOf(op.domainList[j], c))
                    {
                        ok = true;
                        break;
                    }

                if(ok == true) 
                    for(j = 0; j < r.iNrClasa; j++)
                     {
                    ok = false;
                    for (int i = 0; i < op.iNrRange; i++)
                        if (existSubClassOf(op.rangeList[i], r.rClass[j]))
                        {
                            ok = true;
                            break;
                        }
                    if (ok == false)
                        break;
                }
            }
               
            if (r.rClass [0] == null ) 
                return true;
            else
                return ok;
        }

        /// <summary>
        /// Third pass, run after classes and properties exist. For each class, every subClassOf
        /// whose first child is a restriction, unionOf or intersectionOf becomes an entry in that
        /// class's restrictS or restrictM.
        /// </summary>
        private bool readXMLRestriction()
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(strFilename);
            XmlNode root = xDoc.SelectSingleNode("/").LastChild;
            int iNrR = 0, iNrMR = 0, i;
            OntoClass o;
            OntoSRestriction sc;
            OntoMRestriction mc;

            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "class")
                {
                    o = getOntoClass(node.Attributes["id"].Value);
                    if (o != null)
                    {
                        // The counters restart per class. Entries replace the default objects that
                        // OntoClass preallocated, 10 single and 5 combined restrictions.
                        iNrMR = 0; iNrR = 0;
                        foreach (XmlNode node2 in node.ChildNodes)
                        {
                                if ((node2.Name == "subClassOf") && ((node2.FirstChild.Name == "restriction") || (node2.FirstChild.Name == "intersectionOf") || (node2.FirstChild.Name == "unionOf")))
                                {
                                    XmlNode child = node2.FirstChild;
                                    switch (child.Name)
                                    {
                                        case "restriction":
                                            sc = readXMLSRestrict(child);
                                            // A single restriction that fails to parse or validate
                                            // fails the whole read. Classes handled before it keep
                                            // their entries.
                                            if ((sc != null) && (isValidRestriction(o, sc) == true))
                                              o.restrictS[iNrR] = sc;
                                            else
                                                return false;
                                            iNrR++;
                                            // Updated after each store, so iNrSRestrict always
                                            // equals the number of filled entries.
                                            o.iNrSRestrict = iNrR;
                                            break;

                                        case "unionOf":
                                            i = 0;
                                            mc = new OntoMRestriction();
                                            // Every child must be a restriction element, otherwise
                                            // false is returned. A member that fails to parse or
                                            // validate is not stored, but i still advances, so its
                                            // slot keeps the preallocated default.
                                            foreach (XmlNode node3 in child.ChildNodes)
                                            {
                                                if (node3.Name == "restriction")
                                                {
                                                    sc = readXMLSRestrict(node3);
                                                    if ((sc != null) && (isValidRestriction(o, sc) == true))
                                                        mc.ontoRestrict[i] = sc;
                                                    i++;
                                                }
                                                else
                                                    return false;
                                            }
                                            // For a union, the member count goes in unionOf and
                                            // intersectionOf stays 0. The intersection case does
                                            // the reverse, so the nonzero field tells which kind
                                            // it is.
                                            mc.unionOf = i;
                                            o.restrictM[iNrMR] = mc;
                                            iNrMR++;
                                            o.iNrMRestrict = iNrMR;
                                            break;

                                        case "intersectionOf":
                                            i = 0;
                                            mc = new OntoMRestriction();
                                            foreach (XmlNode node3 in child.ChildNodes)
                                            {
                                                if (node3.Name == "restriction")
                                                {
                                                    // Members here are only parsed, not passed to
                                                    // isValidRestriction. A null result again leaves the
                                                    // default object in its slot.
                                                    sc = readXMLSRestrict(node3);
                                                    if (sc != null)
                                                        mc.ontoRestrict[i] = sc;
                                                    i++;
                                                }
                                                else
                                                    return false;
                                            }
                                            mc.intersectionOf = i;
                                            o.restrictM[iNrMR] = mc;
                                            iNrMR++;
                                            o.iNrMRestrict = iNrMR;
                                            break;

                                    }
                                }
                            }
                    }
                    else
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one OntoSRestriction from a restriction element. It returns null for a null node,
        /// for any other element name, or when a property or class id is not found. classList and
        /// propertyList must already be filled.
        /// </summary>
        public OntoSRestriction readXMLSRestrict(XmlNode xNode)
        {
            int i = 0;
            if (xNode == null)
                return null;
            if (xNode.Name == "restriction")
            {
                OntoSRestriction osr = new OntoSRestriction();
                OntoProperty op=null;
                XmlNode child;
                OntoClass oc;
                // Children are read in document order. If no onProperty appears, rProperty keeps
                // the empty default property from the OntoSRestriction constructor.
                foreach (XmlNode node in xNode.ChildNodes)
                    switch (node.Name)
                    {
                        case "onProperty":
                            child = node.FirstChild;
                            op = getOntoProperty(child.Attributes["id"].Value);
                            if (op != null)
                            {
                                osr.rProperty = op;
                            }
                            else
                                return null;
                            break;

                        // The filler is a single class, or the class children of an intersectionOf
                        // or unionOf. iNrClasa records how many rClass slots isValidRestriction
                        // must check. Example: unionOf with A and B sets rClass[0]=A, rClass[1]=B
                        // and iNrUnionOf = iNrClasa = 2.
                        case "hasValue":
                            osr.bHasValue = true;
                            child = node.FirstChild;
                            if (child.Name == "class")
                            {
                                oc = getOntoClass(child.Attributes["id"].Value);
                                if (oc != null)
                                {
                                    osr.rClass[0] = oc;
                                }
                                else
                                    return null;
                                osr.iNrClasa = 1;
                            }
                            else
                                if (child.Name == "intersectionOf")
                                {
                                    i = 0;
                                    foreach (XmlNode childChild in child.ChildNodes)
                                    {
                                        if (childChild.Name == "class")
                                        {
                                            oc = getOntoClass(childChild.Attributes["id"].Value);
                                            if (oc != null)
                                                osr.rClass[i] = oc;
                                            else
                                                return null;
                                            i++;
                                        }
                                    }
                                    osr.iNrIntesectOf = i;
                                    osr.iNrClasa = i;
                                }
                            // Written as a separate if, but child.Name matches at most one of the
                            // three names, so one branch or none runs. Any other filler element
                            // only sets the flag.
                            if (child.Name == "unionOf")
                            {
                                i = 0;
                                foreach (XmlNode childChild in child.ChildNodes)
                                {
                                    if (childChild.Name == "class")
                                    {
                                        oc = getOntoClass(childChild.Attributes["id"].Value);
                                        if (oc != null)
                                            osr.rClass[i] = oc;
                                        else
                                            return null;
                                        i++;
                                    }
                                }
                                osr.iNrUnionOf = i;
                                osr.iNrClasa = i;
                            }
                            break;

                        // Same three filler forms as hasValue, marked with bSomeValuesFrom.
                        case "someValuesFrom":
                            osr.bSomeValuesFrom = true;
                            child = node.FirstChild;
                            i = 0;
                            if (child.Name == "class")
                            {
                                oc = getOntoClass(child.Attributes["id"].Value);
                                if (oc != null)
                                    osr.rClass[i] = oc;
                                else
                                    return null;
                                osr.iNrClasa = 1;
                            }
                            else
                                if (child.Name == "intersectionOf")
                                {
                                    i = 0;
                                    foreach (XmlNode childChild in child.ChildNodes)
                                    {
                                        if (childChild.Name == "class")
                                        {
                                            oc = getOntoClass(childChild.Attributes["id"].Value);
                                            if (oc != null)
                                                osr.rClass[i] = oc;
                                            else
                                                return null;
                                            i++;
                                        }
                                    }
                                    osr.iNrIntesectOf = i;
                                    osr.iNrClasa = i;
                                }
                            if (child.Name == "unionOf")
                            {
                                i = 0;
                                foreach (XmlNode childChild in child.ChildNodes)
                                {
                                    if (childChild.Name == "class")
                                    {
                                        oc = getOntoClass(childChild.Attributes["id"].Value);
                                        if (oc != null)
                                            osr.rClass[i] = oc;
                                        else
                                            return null;
                                        i++;
                                    }
                                }
                                osr.iNrUnionOf = i;
                                osr.iNrClasa = i;
                            }
                            break;

                        // Same three filler forms again, marked with bAllValues.
                        case "allValuesFrom":
                            osr.bAllValues = true;
                            child = node.FirstChild;
                            if (child.Name == "class")
                            {
                                oc = getOntoClass(child.Attributes["id"].Value);
                                if (oc != null)
                                {
                                    osr.rClass[0] = oc;
                                }
                                else
                                    return null;
                                osr.iNrClasa = 1;
                            }
                            else
                                if (child.Name == "intersectionOf")
                                {
                                    i = 0;
                                    foreach (XmlNode childChild in child.ChildNodes)
                                    {
                                        if (childChild.Name == "class")
                                        {
                                            oc = getOntoClass(childChild.Attributes["id"].Value);
                                            if (oc != null)
                                                osr.rClass[i] = oc;
                                            else
                                                return null;
                                            i++;
                                        }
                                    }
                                    osr.iNrIntesectOf = i;
                                    osr.iNrClasa = i;
                                }
                            if (child.Name == "unionOf")
                            {
                                i = 0;
                                foreach (XmlNode childChild in child.ChildNodes)
                                {
                                    if (childChild.Name == "class")
                                    {
                                        oc = getOntoClass(childChild.Attributes["id"].Value);
                                        if (oc != null)
                                            osr.rClass[i] = oc;
                                        else
                                            return null;
                                        i++;
                                    }
                                }
                                osr.iNrUnionOf = i;
                                osr.iNrClasa = i;
                            }
                            break;

                        // Convert.ToInt32 throws FormatException for text that is not an integer,
                        // and OverflowException for one out of range. The exception leaves the
                        // reader.
                        case "minCardinality":
                            osr.iMinCard = Convert.ToInt32(node.InnerText);
                            break;

                        case "maxCardinality":
                            osr.iMaxCard = Convert.ToInt32(node.InnerText);
                            break;

                        case "cardinality":
                            osr.iCard = Convert.ToInt32(node.InnerText);
                            break;
                    }
               return osr;
           }
            return null;
        }
    }
}
