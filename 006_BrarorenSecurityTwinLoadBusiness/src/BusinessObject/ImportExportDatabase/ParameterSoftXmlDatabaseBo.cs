/*
 * XML record holding two version strings and an Id attribute, in the shared database namespace.
 * Each property only gets or sets its private field, and IdSpecified decides whether Id appears in
 * the output.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase
{
    [Serializable]
    [XmlType(Namespace = "http://www.twinload.example/tl/database")]
    public class ParameterSoftXmlDatabaseBo
    {
        #region Fields

        /// <summary>
        /// Both version values are kept as free text; nothing here parses or compares them.
        /// </summary>
        private string m_BaseVersionField;

        private string m_CatalogVersionField;

        private Guid m_IdField;

        private bool m_IdFieldSpecified;

        #endregion Fields

        #region Properties

        public string BaseVersion
        {
            get
            {
                return m_BaseVersionField;
            }
            set
            {
                m_BaseVersionField = value;
            }
        }

        public string CatalogVersion
        {
            get
            {
                return m_CatalogVersionField;
            }
            set
            {
                m_CatalogVersionField = value;
            }
        }

        /// <summary>
        /// Mapped to an attribute, while the two version strings are child elements.
        /// </summary>
        [XmlAttribute()]
        public Guid Id
        {
            get
            {
                return m_IdField;
            }
            set
            {
                m_IdField = value;
            }
        }

        /// <summary>
        /// While this is false, XmlSerializer omits Id; on read it is set to true when the
        /// attribute is found. The flag itself is never serialized.
        /// </summary>
        [XmlIgnore]
        public bool IdSpecified
        {
            get
            {
                return m_IdFieldSpecified;
            }
            set
            {
                m_IdFieldSpecified = value;
            }
        }

        #endregion Properties
    }
}
