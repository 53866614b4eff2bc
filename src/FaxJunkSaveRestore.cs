using System;
using System.IO;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.PLSXML;
using System.Xml.Serialization;

namespace ZenvaRex
{
    /// <summary>
    /// Pushes a BlockFaxes list, deserialized from XML, to the device.
    /// </summary>
    internal class FaxJunkSaveRestore : ISetXmlElements
    {
        #region Constants
        /// <summary>
        /// XML file to send to the MFP
        /// </summary>
        private const string _xml_post_file = "/hp/device/set_BlockedFaxList.xml";
        #endregion // "Constants"

        #region Private Fields

        /// <summary>
        /// Stores the last error that has occurred on SetElements.
        /// </summary>
        private string _lastError;

        #endregion  // "Private Fields"

        #region Constructors
        /// <summary>
        /// Creates a new instance of FaxJunkSaveRestore.
        /// </summary>
        public FaxJunkSaveRestore()
        {
        }
        #endregion // "Constructors"

        #region Public Methods
        /// <summary>
        /// Allows the caller to set an element (other than the top level element) in an XML file.
        /// The element being set is specified in the xml string parameter.  It is expected that
        /// the element being set is specified by its parent element.  For example, consider
        /// the following xml file:
        ///
        /// &lt;helloWorlds&gt;
        ///		&lt;helloWorld&gt;
        ///			&lt;name&gt;Hello World!&lt;/name&gt;
        ///			&lt;description foo="true"&gt;My First!&lt;/description&gt;
        ///		&lt;/helloWorld&gt;
        ///	&lt;/helloWorlds&gt;
        ///
        /// someone could specify the xml passed in as:
        ///
        /// &lt;helloWorld&gt;
        ///		&lt;name&gt;Hello World!&lt;/name&gt;
        ///		&lt;description foo="true"&gt;My First!&lt;/description&gt;
        /// &lt;/helloWorld&gt;
        ///
        /// Which would rewrite the entire element of helloWorld.
        ///
        /// See AppUtilities.XpathQuery for more information on setting elements.
        /// </summary>
        /// <param name="device">The device to set the element on.</param>
        /// <param name="xml">The XML that contains the element being set.</param>
        /// <returns>non-fatal errors</returns>
        public string SetElements(ClientDevice device, string xml)
        {
            DebugOutput.WriteLine("FaxJunkSaveRestore:SetElements - Entry", 3);

            // Every failure, from parsing or from sending, leaves as a plain Exception whose text
            // is "Exception FaxJunkSaveRestore - " plus the original message; the original
            // exception is not attached.
            try
            {
                // Read Serialized XML object
                TextReader reader = new StringReader(xml);
                XmlSerializer serializer = new XmlSerializer(typeof(Com.HP.HPXML.PLSXML.BlockFaxes));
                // A null result is passed on to SetDynamicXMLElements as is.
                BlockFaxes blockedListfax = (BlockFaxes)serializer.Deserialize(reader);
                reader.Close();

                //SetElements
                AppUtilities.SetDynamicXMLElements(device, blockedListfax, -1, ref _lastError);
            }
            catch(Exception e)
            {
                throw new Exception(string.Format("Exception FaxJunkSaveRestore - {0}", e.Message));
            }

            // Logged only when no exception was thrown.
            DebugOutput.WriteLine("FaxJunkSaveRestore:SetElements - Return", 3);
            // Null unless SetDynamicXMLElements has written to it.
            return _lastError;
        }
        #endregion  // "Public Methods"

        #region Properties
        /// <summary>
        /// Same value SetElements returns, null before any write.
        /// </summary>
        public string LastError
        {
            get
            {
                return _lastError;
            }
        }
        #endregion	// "Properties"
    }
}
