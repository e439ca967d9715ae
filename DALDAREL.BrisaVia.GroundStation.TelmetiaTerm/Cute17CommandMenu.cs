/*
 * Builds a tree of command menu items from an XML definition file and turns a click on one of them
 * into a command byte string. LoadMenuItems first runs CompileXml, which replaces every Include
 * element with the children of the nearest Define of the same name and writes the result to a
 * temporary file; it then reads Command elements into items, recursing through addMenu for nested
 * ones. Each item keeps its own bytes and parameters, and when handover is on its Command getter
 * prefixes the owner item's full command. A click starts an STA thread that asks for every
 * parameter along the handover chain, outermost first, then raises the static CommandSelected
 * event on the menu's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Xml;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    public class Cute17CommandMenu : ToolStripMenuItem
    {
        /// <summary>
        /// Static, so one subscription receives selections from every command item; sender is the
        /// clicked item, and the event is raised only after all parameter dialogs have closed.
        /// </summary>
        public static event EventHandler   CommandSelected;

        /// <summary>
        /// This item's own bytes only; the Command getter puts the owner's bytes in front and the
        /// parameter bytes after.
        /// </summary>
        private byte[]  command = new byte[]{};
        private string  comment = string.Empty;
        /// <summary>
        /// When true, this item's Command is prefixed with its owner's Command, and a click also
        /// collects the owner's parameters; a handover attribute whose text contains false, in any
        /// letter case, turns it off.
        /// </summary>
        private bool handover = true;
        /// <summary>
        /// Parameters in the order of their Param elements; the Command getter appends their bytes
        /// in this order.
        /// </summary>
        private List<specialParam>    specialParams=new List<specialParam>();
        private List<specialParam> SpecialParams
        {
            get { return specialParams; }
        }

        /// <summary>
        /// Every item handles its own Click, including items that only open a submenu.
        /// </summary>
        public Cute17CommandMenu()
        {
            base.Click+=new EventHandler(OnCommandSelected);
        }


        /// <summary>
        /// Runs the parameter dialogs on a separate thread so the click handler returns at once;
        /// the thread is set to STA because ShowDialog and the PropertyGrid need a single-threaded
        /// apartment, which a new thread does not have by default.
        /// </summary>
        protected void OnCommandSelected(object sender, EventArgs e)
        {
            // A foreground thread by default, so the process keeps running while a parameter
            // dialog is open.
            System.Threading.Thread taskThread=new System.Threading.Thread(
                delegate()
                {
                    // Starts with the clicked item and pushes each qualifying owner, so popping
                    // yields the outermost ancestor first, the same order in which Command places
                    // their bytes.
                    Stack<Cute17CommandMenu>   matrushkaStack=new Stack<Cute17CommandMenu>();
                    matrushkaStack.Push(this);

                    Cute17CommandMenu thisItem = this;
                    ToolStripItem             hostItem;
                    // Stops at the first owner whose type is not exactly Cute17CommandMenu or
                    // whose own handover is false; this tests the owner's flag, whereas the
                    // Command getter tests the flag of the item doing the prefixing.
                    while ((hostItem=thisItem.OwnerItem) != null && hostItem.GetType() == typeof(Cute17CommandMenu) && ((Cute17CommandMenu)hostItem).handover)
                    {
                        matrushkaStack.Push((Cute17CommandMenu)hostItem);
                        thisItem = (Cute17CommandMenu)hostItem;
                    }

                    while (matrushkaStack.Count > 0)
                    {
                        Cute17CommandMenu   commandItem=matrushkaStack.Pop();

                        // One modal dialog per parameter; the grid writes into the specialParam
                        // directly and the dialog result is not checked, so closing the window any
                        // other way keeps the edits too.
                        foreach (specialParam paramItem in commandItem.SpecialParams)
                        {
                            // using disposes each form after it closes, because a form shown with
                            // ShowDialog is not disposed when it closes.
                            using (CommandParamForm paramForm = new CommandParamForm())
                            {
                                paramForm.PropertyGridSpecialParameter.SelectedObject = paramItem;
                                paramForm.ShowDialog();
                            }
                        }
                    }

                    // Invoke runs the handlers on the thread that owns the menu's ToolStrip and
                    // blocks this worker until they finish; with no subscribers nothing is raised.
                    if (CommandSelected != null)
                        this.Owner.Invoke(new MethodInvoker(() => CommandSelected(this, e)));
                });

            // Must be set before Start, since the apartment state cannot change once the thread
            // runs.
            taskThread.SetApartmentState(System.Threading.ApartmentState.STA);
            taskThread.Start();
        }


        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Builds the full byte string on every read: the owner's Command (itself built the same
        /// way) when this item's handover is true, then this item's bytes, then each parameter with
        /// Size above zero. Example: owner bytes 0x10, own bytes 0x20 and one 1-byte parameter of
        /// value 5 give 0x10, 0x20, 0x05.
        /// </summary>
        public byte[] Command
        {
            get
            {
                List<byte>   command=new List<byte>();

                ToolStripItem     hostItem;
                if ((hostItem = base.OwnerItem) != null && hostItem.GetType() == typeof(Cute17CommandMenu) && handover)
                {
                    Cute17CommandMenu ownerMenu = (Cute17CommandMenu)hostItem;
                    command.AddRange(ownerMenu.Command);
                }

                command.AddRange(this.command);

                for (int i = 0; i < specialParams.Count; i++)
                {
                    if (specialParams[i].Size > 0)
                    {
                        // GetBytes(int) returns four bytes in host order; on a little-endian host
                        // byte 0 is the least significant, so bytes 0 to Size-1 are the low Size
                        // bytes, and Size must not exceed 4. Example: 0x1234 with Size 2 gives 34
                        // 12 for LittleEndian and 12 34 for BigEndian.
                        byte[] bytes = BitConverter.GetBytes(specialParams[i].Value);
                        for (int j = 0; j < specialParams[i].Size; j++)
                        {
                            if (specialParams[i].Endian == EnumEndian.LittleEndian)
                                command.Add(bytes[j]);
                            else
                                command.Add(bytes[specialParams[i].Size - (1+j)]);
                        }
                    }
                }
                return command.ToArray();
            }
            // Stores only this item's own bytes, so reading Command right after setting it can
            // return more bytes than were set.
            set { command = value; }
        }

        /// <summary>
        /// Same effect as the Command setter, with params syntax so the bytes can be listed
        /// directly.
        /// </summary>
        public void SetCommand(params byte[] commands)
        {
            command = commands;
        }


        /// <summary>
        /// The names must match the endian attribute text exactly, since Enum.Parse is called
        /// without ignoreCase.
        /// </summary>
        enum EnumEndian {BigEndian,LittleEndian}
        /// <summary>
        /// One editable numeric parameter shown in CommandParamForm, with Value selected in the
        /// grid first. Name, Minimum, Maximum and DefaultValue are read-only there, and Size and
        /// Endian are hidden.
        /// </summary>
        [DefaultProperty("Value")]
        private class specialParam
        {
            private string      name;
            private int         size;
            private EnumEndian  endian=EnumEndian.LittleEndian;
            private int         minimum,maximum,defaultValue,value;
            private List<int>   pickItem=new List<int>();

            [Category("Name"), ReadOnly(true)]
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            [Browsable(false)]
            public int Size
            {
                get { return size; }
                set { size = value; }
            }

            [Browsable(false)]
            public EnumEndian Endian
            {
                get { return endian; }
                set { endian = value; }
            }

            [ReadOnly(true)]
            public int Minimum
            {
                get { return minimum; }
                set { minimum = value; }
            }

            [ReadOnly(true)]
            public int Maximum
            {
                get { return maximum; }
                set { maximum = value; }
            }

            [ReadOnly(true)]
            public int DefaultValue
            {
                get { return defaultValue; }
                // Also sets Value through its range check, so Minimum and Maximum must be set
                // first, which is why the loaders read default after them; a default outside the
                // range leaves Value at its old value, 0 for a new parameter.
                set { defaultValue = value;Value=value; }
            }

            [Category("Settings")]
            public int Value
            {
                get { return value; }
                // Values outside Minimum to Maximum are dropped silently and the old value stays;
                // with both bounds 0, only 0 is accepted.
                set { if (Minimum <= value && value <= Maximum) this.value = value; }
            }

            [Category("Settings")]
            public string Hex
            {
                // Lowercase hex without a prefix; a negative Value shows its 32-bit two's
                // complement, so -1 reads ffffffff. Example: 255 gives ff.
                get { return Convert.ToString(Value, 16); }
                // Text that is not hex is ignored by the empty catch, and a parsed value still
                // goes through the range check of Value.
                set { try { Value = Convert.ToInt32(value, 16); } catch (Exception) { } }
            }

            /// <summary>
            /// Filled from the Pick child elements in document order.
            /// </summary>
            public List<int> PickItem
            {
                get { return pickItem; }
            }
        }


        /// <summary>
        /// Expands the Include and Define elements of the menu file and writes the result to a
        /// second file. Each pass restarts the search from the root, so Includes brought in by an
        /// expansion are expanded on a later pass. Any exception ends the method silently, and
        /// LoadMenuItems then reads whatever file is at the output path.
        /// </summary>
        private static void CompileXml(string originalXmlFilename,string interpretedXmlFilename)
        {
            try
            {
                XmlDocument      document=new XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched while loading.
                document.XmlResolver = null;
                document.Load(originalXmlFilename);
                XPathNavigator   xPathDoc=document.CreateNavigator();
                // Finds Include elements anywhere in the document; the true argument also lets the
                // start node itself match.
                XPathNodeIterator xPathIterator = xPathDoc.SelectDescendants("Include", string.Empty, true);
                // Each pass removes or replaces one Include, so the count reaches zero once none
                // remain.
                while (xPathIterator.Count != 0)
                {
                    xPathIterator.MoveNext();
                    XPathNavigator   thisNode=xPathIterator.Current.Clone();
                    XPathNavigator   rootNode=thisNode.Clone();
                    bool             expanded=false;
                    // An Include with a name attribute is resolved by climbing its ancestors; one
                    // without it is deleted.
                    if (thisNode.MoveToAttribute("name", string.Empty))
                        while (true)
                        {
                            // Past the root with no match, the navigator steps back from the name
                            // attribute to the Include element and deletes it, so an unknown name
                            // is dropped.
                            if (!rootNode.MoveToParent())
                            {
                                thisNode.MoveToParent();
                                thisNode.DeleteSelf();
                                break;
                            }
                            // Only Define elements that are direct children of the current
                            // ancestor count, so the nearest enclosing scope wins, and within it
                            // the first matching Define.
                            XPathNodeIterator defineIterator = rootNode.SelectChildren("Define", string.Empty);
                            for (int i = 0; i < defineIterator.Count; i++)
                            {
                                defineIterator.MoveNext();
                                XPathNavigator    thisDefine=defineIterator.Current.Clone();
                                if (thisDefine.MoveToAttribute("name", string.Empty))
                                {
                                    // Compares the Define's name with the Include's name
                                    // attribute, on which thisNode still stands.
                                    if(thisDefine.Value==thisNode.Value)
                                    {
                                        // Copies every child node of the Define, in order, in
                                        // front of the Include and then deletes the Include, so
                                        // the content takes its place. Example: a Define named a
                                        // holding elements X and Y turns an Include named a into X
                                        // followed by Y.
                                        thisNode.MoveToParent();
                                        thisDefine.MoveToParent();
                                        thisDefine.MoveToFirstChild();
                                        do
                                        {
                                            thisNode.InsertBefore(thisDefine);
                                        }while(thisDefine.MoveToNext());
                                        thisNode.DeleteSelf();
                                        expanded = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A Define without a name can never match, so it is removed
                                    // along the way.
                                    thisDefine.DeleteSelf();
                                }
                            }
                            if (expanded)
                                break;
                        }
                    else
                    {
                        thisNode.DeleteSelf();
                    }
                    // Restarts from the root because the edits above leave the old iterator out of
                    // date.
                    xPathDoc.MoveToRoot();
                    xPathIterator = xPathDoc.SelectDescendants("Include", string.Empty, true);
                }

                XPathNodeIterator   iterator;
                // Once every Include is expanded, all Define elements are removed one at a time,
                // querying again from the root after each deletion, so only expanded content is
                // written.
                while(true)
                {
                    xPathDoc.MoveToRoot();
                    iterator = xPathDoc.SelectDescendants("Define", string.Empty, true);
                    if(iterator.Count==0)
                        break;
                    iterator.MoveNext();
                    iterator.Current.DeleteSelf();
                }

                // Overwrites the output file; Close flushes the text to disk.
                XmlWriter   writer=XmlWriter.Create(interpretedXmlFilename);
                xPathDoc.MoveToRoot();
                xPathDoc.WriteSubtree(writer);
                writer.Close();
            }
            catch (Exception){ }
        }


        /// <summary>
        /// Returns the top-level items, one per Command child of the first Cute17Command element;
        /// nested items are reached through their DropDownItems. Any exception stops loading and
        /// returns the items built so far, possibly none.
        /// </summary>
        public static Cute17CommandMenu[] LoadMenuItems(string configFilename)
        {
            List<Cute17CommandMenu>    commandItems=new List<Cute17CommandMenu>();

            try
            {
                // A relative path, so the expanded file is written to and read from the current
                // working directory.
                string  compiledXmlFilename="temporaryXml.xml";
                CompileXml(configFilename, compiledXmlFilename);

                XPathDocument      xPathDoc=new XPathDocument(compiledXmlFilename);
                XPathNavigator     navi=xPathDoc.CreateNavigator();
                // Moves to the first Cute17Command element in document order; only its direct
                // Command children become top-level items.
                navi.MoveToFollowing("Cute17Command", string.Empty);
                XPathNodeIterator  iterator = navi.SelectChildren("Command",string.Empty);
                for (int i = 0; i < iterator.Count; i++)
                {
                    iterator.MoveNext();
                    XPathNavigator     iteratorNavi=iterator.Current;

                    Cute17CommandMenu  commandItem = new Cute17CommandMenu();
                    {
                        // Each attribute lookup moves the navigator onto the attribute, so
                        // MoveToParent is needed to get back to the element before the next
                        // lookup.
                        if (iteratorNavi.MoveToAttribute("name",string.Empty))
                        {
                            commandItem.Name = commandItem.Text = iteratorNavi.Value;
                            iteratorNavi.MoveToParent();
                        }

                        if (iteratorNavi.MoveToAttribute("handover", string.Empty))
                        {
                            // Any text containing false, in any letter case, turns handover off; a
                            // missing attribute keeps the default true.
                            Regex re = new Regex("false", RegexOptions.IgnoreCase);
                            if (re.Match(iteratorNavi.Value).Success)
                                commandItem.handover = false;
                            iteratorNavi.MoveToParent();
                        }

                        if (iteratorNavi.MoveToAttribute("value", string.Empty))
                        {
                            // Bytes are written as tokens of one to three digits separated by
                            // spaces, tabs or commas; a 0x prefix means hex, otherwise decimal.
                            // Example: 0x8B, 12 gives 139 and 12. Hex letters without the prefix,
                            // or a decimal above 255, make Convert.ToByte throw, which ends the
                            // whole load.
                            Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]{1,3})[ \\t,]*");
                            MatchCollection  matches=re.Matches(iteratorNavi.Value);
                            List<byte> list = new List<byte>();
                            foreach (Match match in matches)
                            {
                                if (match.Groups[2].Success)
                                    list.Add(Convert.ToByte(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10));
                            }
                            commandItem.Command = list.ToArray();
                            iteratorNavi.MoveToParent();
                        }


                        if (iteratorNavi.MoveToAttribute("comment", string.Empty))
                        {
                            commandItem.comment = iteratorNavi.Value;
                            iteratorNavi.MoveToParent();
                        }

                        XPathNodeIterator  paramIterator = iteratorNavi.SelectChildren("Param",string.Empty);
                        // CurrentPosition starts at 0 and each MoveNext raises it by one, so the
                        // loop visits each Param element once.
                        while(paramIterator.CurrentPosition<paramIterator.Count)
                        {
                            specialParam    commandParam=new specialParam();

                            paramIterator.MoveNext();
                            XPathNavigator     paramNavigator = paramIterator.Current.Clone();
                            if (paramNavigator.MoveToAttribute("name",string.Empty))
                            {
                                commandParam.Name = paramNavigator.Value;
                                paramNavigator.MoveToParent();
                            }

                            if (paramNavigator.MoveToAttribute("size", string.Empty))
                            {
                                // Size is decimal only and counts the bytes the parameter adds to
                                // the command; without it Size stays 0 and the parameter adds
                                // nothing.
                                commandParam.Size = Convert.ToInt32(paramNavigator.Value);
                                paramNavigator.MoveToParent();
                            }

                            if (paramNavigator.MoveToAttribute("endian", string.Empty))
                            {
                                // A missing endian attribute keeps LittleEndian.
                                commandParam.Endian = (EnumEndian)Enum.Parse(typeof(EnumEndian), paramNavigator.Value);
                                paramNavigator.MoveToParent();
                            }

                            if (paramNavigator.MoveToAttribute("minimum", string.Empty))
                            {
                                // Takes the first number found in the text, hex with a 0x prefix
                                // and decimal otherwise; a missing attribute means 0.
                                Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                Match match=re.Match(paramNavigator.Value);
                                if(match.Groups[2].Success)
                                    commandParam.Minimum = Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10);
                                paramNavigator.MoveToParent();
                            }
                            else
                                commandParam.Minimum = 0;


                            // Without a maximum attribute, the limit is the largest value Size
                            // bytes can hold, capped at int.MaxValue: Size 1 gives 255, Size 2
                            // gives 65535, Size 4 gives 4294967295 capped to 2147483647, and Size
                            // 0 gives 0.
                            if (paramNavigator.MoveToAttribute("maximum", string.Empty))
                            {
                                Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                Match match = re.Match(paramNavigator.Value);
                                if (match.Groups[2].Success)
                                    commandParam.Maximum = Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10);
                                paramNavigator.MoveToParent();
                            }
                            else
                                commandParam.Maximum = (int)Math.Min(Math.Pow(256, commandParam.Size) - 1, int.MaxValue);


                            // Read after minimum and maximum because DefaultValue also sets Value
                            // through its range check.
                            if (paramNavigator.MoveToAttribute("default", string.Empty))
                            {
                                Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                Match match = re.Match(paramNavigator.Value);
                                if (match.Groups[2].Success)
                                    commandParam.DefaultValue= Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10);
                                paramNavigator.MoveToParent();
                            }

                            {
                                // Each Pick child contributes one number, parsed the same way as
                                // the bounds; text with no match is skipped.
                                XPathNodeIterator pickIterator=paramNavigator.SelectChildren("Pick",string.Empty);
                                while(pickIterator.CurrentPosition<pickIterator.Count)
                                {
                                    pickIterator.MoveNext();
                                    Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                    Match match = re.Match(pickIterator.Current.Value);
                                    if (match.Groups[2].Success)
                                        commandParam.PickItem.Add(Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10));
                                }
                            }
                            // Added through the private SpecialParams property, which this static
                            // method can reach because it is inside the class.
                            commandItem.SpecialParams.Add(commandParam);
                        }

                        // Added to the result before its children are built, so an exception while
                        // building children still leaves this item in the returned array.
                        commandItems.Add(commandItem);

                        // Builds this item's submenus from its nested Command elements.
                        addMenu(commandItem, iteratorNavi);
                    }

                }
            }
            catch (Exception)
            {
            }
            return commandItems.ToArray();
        }

        /// <summary>
        /// Adds each Command child of the given element as a drop-down item of commandMenu and
        /// recurses into it, so the nesting depth follows the XML. It reads the same attributes and
        /// Param children as LoadMenuItems, except that Command is always assigned, as an empty
        /// array when value is missing.
        /// </summary>
        private static void addMenu(Cute17CommandMenu commandMenu, XPathNavigator xPathNavi)
        {
            XPathNodeIterator  iterator = xPathNavi.SelectChildren("Command",string.Empty);
            for (int i = 0; i < iterator.Count; i++)
            {
                iterator.MoveNext();
                XPathNavigator     iteratorNavi=iterator.Current;
                Cute17CommandMenu  commandItem=new Cute17CommandMenu();
                {
                    if (iteratorNavi.MoveToAttribute("name",string.Empty))
                    {
                        commandItem.Name = commandItem.Text=iteratorNavi.Value;
                        iteratorNavi.MoveToParent();
                    }

                    if (iteratorNavi.MoveToAttribute("handover", string.Empty))
                    {
                        Regex re = new Regex("false", RegexOptions.IgnoreCase);
                        if (re.Match(iteratorNavi.Value).Success)
                            commandItem.handover = false;
                        iteratorNavi.MoveToParent();
                    }

                    List<byte>   command=new List<byte>();
                    if(iteratorNavi.MoveToAttribute("value",string.Empty))
                    {
                        Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]{1,3})[ \\t,]*");
                        MatchCollection  matches=re.Matches(iteratorNavi.Value);
                        foreach (Match match in matches)
                        {
                            if (match.Groups[2].Success)
                                command.Add(Convert.ToByte(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10));
                        }
                        iteratorNavi.MoveToParent();
                    }
                    // Assigned even when empty, so an item with no value attribute contributes
                    // only its owner's bytes and its parameters.
                    commandItem.Command = command.ToArray();

                    if (iteratorNavi.MoveToAttribute("comment", string.Empty))
                    {
                        commandItem.comment = iteratorNavi.Value;
                        iteratorNavi.MoveToParent();
                    }

                    {
                        XPathNodeIterator  paramIterator = iteratorNavi.SelectChildren("Param",string.Empty);
                        while (paramIterator.CurrentPosition < paramIterator.Count)
                        {
                            specialParam    commandParam=new specialParam();

                            paramIterator.MoveNext();
                            XPathNavigator     paramNavigator = paramIterator.Current.Clone();
                            if (paramNavigator.MoveToAttribute("name", string.Empty))
                            {
                                commandParam.Name = paramNavigator.Value;
                                paramNavigator.MoveToParent();
                            }

                            if (paramNavigator.MoveToAttribute("size", string.Empty))
                            {
                                commandParam.Size = Convert.ToInt32(paramNavigator.Value);
                                paramNavigator.MoveToParent();
                            }

                            if (paramNavigator.MoveToAttribute("endian", string.Empty))
                            {
                                commandParam.Endian = (EnumEndian)Enum.Parse(typeof(EnumEndian),paramNavigator.Value);
                                paramNavigator.MoveToParent();
                            }

                            if (paramNavigator.MoveToAttribute("minimum", string.Empty))
                            {
                                Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                Match match=re.Match(paramNavigator.Value);
                                if(match.Groups[2].Success)
                                    commandParam.Minimum = Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10);
                                paramNavigator.MoveToParent();
                            }
                            else
                                commandParam.Minimum = 0;


                            if (paramNavigator.MoveToAttribute("maximum", string.Empty))
                            {
                                Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                Match match = re.Match(paramNavigator.Value);
                                if (match.Groups[2].Success)
                                    commandParam.Maximum = Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10);
                                paramNavigator.MoveToParent();
                            }
                            else
                                commandParam.Maximum = (int)Math.Min(Math.Pow(256, commandParam.Size) - 1, int.MaxValue);


                            // As in LoadMenuItems, default comes after the bounds so its range
                            // check uses them.
                            if (paramNavigator.MoveToAttribute("default", string.Empty))
                            {
                                Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                Match match = re.Match(paramNavigator.Value);
                                if (match.Groups[2].Success)
                                    commandParam.DefaultValue= Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10);
                                paramNavigator.MoveToParent();
                            }

                            {
                                XPathNodeIterator pickIterator=paramNavigator.SelectChildren("Pick",string.Empty);
                                while(pickIterator.CurrentPosition<pickIterator.Count)
                                {
                                    pickIterator.MoveNext();
                                    Regex re = new Regex("[ \\t]*(0x)?([0-9a-fA-F]+)[ \\t]*");
                                    Match match = re.Match(pickIterator.Current.Value);
                                    if (match.Groups[2].Success)
                                        commandParam.PickItem.Add(Convert.ToInt32(match.Groups[2].Value, match.Groups[1].Success ? 16 : 10));
                                }
                            }
                            commandItem.SpecialParams.Add(commandParam);
                        }
                    }
                }

                // Adding to DropDownItems sets the child's OwnerItem to commandMenu, which is the
                // link the Command getter and the click handler walk up through.
                commandMenu.DropDownItems.Add(commandItem);

                // Depth-first: a child's own children are added before its next sibling.
                addMenu(commandItem, iteratorNavi);
            }
        }

    }
}
