using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.SettingsService
{
	public class CustomSettingsProvider : SettingsProvider
	{
		#region Variables
		/// <summary>
		/// XML root node
		/// </summary>
		private const string XML_ROOT = "configuration";

		/// <summary>
		/// Custom configuration node
		/// </summary>
		private const string CONFIG_NODE = "configSections";

		/// <summary>
		/// Custom group node
		/// </summary>
		private const string GROUP_NODE = "sectionGroup";

		/// <summary>
		/// Custom user node
		/// </summary>
		private const string USER_NODE = "userSettings";

		/// <summary>
		/// Custom application node
		/// </summary>
		private string m_AppNode;

		/// <summary>
		/// XmlDocument that represents our settings file
		/// </summary>
		private XmlDocument m_XmlDoc;

		/// <summary>
		/// Path of our settings file
		/// </summary>
		private string m_SettingsFilePath;

		/// <summary>
		/// Application path
		/// </summary>
		private string m_ApplicationPath;

		private Version m_Version;

		/// <summary>
		/// Name of our product
		/// </summary>
		private string m_ProductName;

		/// <summary>
		/// Name of our company
		/// </summary>
		private string m_CompanyName;

		/// <summary>
		/// Name of our application
		/// </summary>
		private string m_ApplicationName;

		/// <summary>
		/// Our default logger
		/// </summary>
		private ILoggerFacade m_LoggerService;
		#endregion

		#region Properties
		/// <summary>
		/// Returns the assembly name for the executing entity. 
		/// </summary>
		public override string ApplicationName
		{
			get
			{
				// The name comes from the assembly containing this provider, not the host
				// executable. It then feeds AppNode and the file name, so renaming that assembly
				// orphans existing settings.
				return m_ApplicationName ?? (m_ApplicationName = Assembly.GetExecutingAssembly().GetName().Name);
			}
			// Assignments are ignored, so the application name always comes from the assembly.
			set
			{
				
			}
		}

		/// <summary>
		/// Gets the company name associated with the client application.
		/// </summary>
		public string CompanyName
		{
			get
			{
				if (m_CompanyName == null)
				{
					// GetCallingAssembly depends on which assembly invokes the getter, and the
					// result is cached on first use. The first caller therefore fixes the company
					// folder for the lifetime of this provider.
					object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
					m_CompanyName = (attributes.Length == 0) ? String.Empty : ((AssemblyCompanyAttribute)attributes[0]).Company;
				}
				return m_CompanyName;
			}
		}

		/// <summary>Gets the product name associated with the client application.</summary>
		public string ProductName
		{
			get
			{
				if (m_ProductName == null)
				{
					// The same first-caller caching applies to the product name. An assembly
					// without the attribute gives an empty segment in the settings path.
					object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
					m_ProductName = (attributes.Length == 0) ? String.Empty : ((AssemblyProductAttribute)attributes[0]).Product;
				}
				return m_ProductName;
			}
		}

		/// <summary>Gets the title associated with the current application.</summary>
		public string Title
		{
			get
			{
				object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0)
				{
					var titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title.Length > 0)
					{
						return titleAttribute.Title;
					}
				}
				return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		/// <summary>Gets the version number for the current application.</summary>
		public Version Version
		{
			get
			{
				return m_Version ?? (m_Version = Assembly.GetCallingAssembly().GetName().Version);
			}
		}

		/// <summary>
		/// Gets the custom app node.
		/// </summary>
		public string AppNode
		{
			get
			{
				return m_AppNode ?? (m_AppNode = String.Format(CultureInfo.InvariantCulture, "{0}{1}", ApplicationName, ".Properties.Settings"));
			}
		}

		/// <summary>
		/// Gets the settings file path
		/// </summary>
		public string SettingsFilePath
		{
			get
			{
				return m_SettingsFilePath ?? (m_SettingsFilePath = String.Format(CultureInfo.InvariantCulture, @"{0}\{1}", GetAppPath(), GetSettingsFilename()));
			}
		}

		public override string Name
		{
			get
			{
				return "CustomSettingsProvider";
			}
		}

		private XmlDocument XmlConfiguration
		{
			get
			{
				if (m_XmlDoc == null)
				{
					m_XmlDoc = new XmlDocument();
					// Clearing the resolver stops the loaded settings file from fetching external
					// DTDs or entities.
					m_XmlDoc.XmlResolver = null;

					// Any failure while creating or loading the file is logged and the document is
					// discarded, so the next access tries again. Lookups meanwhile fall back to
					// defaults and the file on disk is left untouched.
					try
					{
						// Load the XML document
						if (!Directory.Exists(GetAppPath()))
						{
							Directory.CreateDirectory(GetAppPath());
						}

						// A fresh skeleton is written to disk before loading, so Load always reads
						// the same structure that SetSetting expects under AppNode.
						if (!File.Exists(SettingsFilePath))
						{
							InitializeXmlConfiguration();
						}

						m_XmlDoc.Load(SettingsFilePath);
					}
					catch (Exception exception)
					{
						m_XmlDoc = null;
						if (Logger != null)
						{
							Logger.Log(exception.Message, Category.Exception, Priority.Medium);
						}
					}
				}

				return m_XmlDoc;
			}
		}
		#endregion

		#region General
		/// <summary>
		/// Our custom loggger service
		/// </summary>
		private ILoggerFacade Logger
		{
			get
			{
				return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerFacade>());
			}
		}

		/// <summary>
		/// Initializes with default settings.
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="config">Config</param>
		public override void Initialize(string name, NameValueCollection config)
		{
			// The supplied name is replaced so the provider always registers under
			// ApplicationName.
			base.Initialize(ApplicationName, config);
		}

		/// <summary>
		/// Initializes our XmlDocument
		/// </summary>
		private void InitializeXmlConfiguration()
		{
			// Create <xml> declaration and header

			// Create instance of XmlDeclaration class
			XmlDeclaration declaration = m_XmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

			m_XmlDoc.AppendChild(declaration);

			// Create new XML child element
			XmlElement root = m_XmlDoc.CreateElement(XML_ROOT);
			m_XmlDoc.AppendChild(root);

			// Custom application config nodes
			XmlElement nodeConfig = m_XmlDoc.CreateElement(CONFIG_NODE);
			// Prepending keeps configSections as the first child of the root, where the
			// configuration schema requires it to be.
			m_XmlDoc.DocumentElement.PrependChild(nodeConfig);

			XmlElement nodeGroup = m_XmlDoc.CreateElement(GROUP_NODE);
			nodeGroup.SetAttribute("name", USER_NODE);
			nodeGroup.SetAttribute("type", "System.Configuration.UserSettingsGroup");
			nodeConfig.AppendChild(nodeGroup);

			XmlElement nodeSection = m_XmlDoc.CreateElement("section");
			// The section name must match the element created under userSettings below, because
			// both use AppNode.
			nodeSection.SetAttribute("name", AppNode);
			nodeSection.SetAttribute("type", "System.Configuration.ClientSettingsSection");
			nodeGroup.AppendChild(nodeSection);

			// Setup our user configuration
			XmlElement nodeUserSettings = m_XmlDoc.CreateElement(USER_NODE);
			m_XmlDoc.DocumentElement.AppendChild(nodeUserSettings);

			XmlElement nodeAppSettings = m_XmlDoc.CreateElement(AppNode);
			nodeUserSettings.AppendChild(nodeAppSettings);

			// Save our settings file
			m_XmlDoc.Save(SettingsFilePath);
		}

		/// <summary>
		/// Returns settings filename
		/// </summary>
		/// <returns>Settings filename</returns>
		public virtual string GetSettingsFilename()
		{
			return String.Format(CultureInfo.InvariantCulture, "{0}{1}", ApplicationName, ".config");
		}

		/// <summary>
		/// Specifies the application path.
		/// </summary>
		/// <returns>Application path</returns>
		public virtual string GetAppPath()
		{
			// The result is LocalApplicationData\Company\Product. With empty company and product
			// names, both segments are empty and the path gains doubled separators.
			return m_ApplicationPath ??
			  (m_ApplicationPath = String.Format(@"{0}\{1}\{2}",
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				CompanyName, ProductName));
		}
		#endregion

		#region Interface Implementations
		/// <summary>
		/// Retrieves the set of stored property values.
		/// </summary>
		/// <param name="context">Settings context</param>
		/// <param name="settings">Settings properties</param>
		/// <returns>Settings property collection</returns>
		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection settings)
		{
			var settingCollection = new SettingsPropertyValueCollection();

			foreach (SettingsProperty sp in settings)
			{
				// Values are marked clean on load so the settings base class treats them as
				// unchanged until the application assigns them.
				settingCollection.Add(new SettingsPropertyValue(sp) { IsDirty = false, SerializedValue = GetSetting(sp) });
			}

			return settingCollection;
		}
		#endregion

		#region Load
		/// <summary>
		/// Gets a single setting
		/// </summary>
		/// <param name="setProp">Settings property</param>
		/// <returns>Setting</returns>
		private object GetSetting(SettingsProperty setProp)
		{
			try
			{
				// Check the type of setting
				SettingsSerializeAs serialType = setProp.SerializeAs;
				// SerializeAs is compared by its enum name, so only the String member takes this
				// plain-text path. Every other serialisation mode goes through the string-array
				// deserialiser below.
				if (serialType.ToString() == "String")
				{
					// App.config stores settings as a string, so just fetch it
					XmlNode node = XmlConfiguration.SelectSingleNode("//setting[@name='" + setProp.Name + "']");

					// A setting element with no child yields an empty string rather than the
					// default value. Only an exception routes to the default.
					if (node != null && node.FirstChild != null)
					{
						 return node.FirstChild.InnerText;
					}

					return String.Empty;
				}

				// Fetch the xml value and deserialize it
				string fullTypeName = setProp.PropertyType.ToString();
				// Non-String settings expect a setting node whose first child holds an
				// XML-serialised string array. A missing node throws here, and the catch below
				// falls back to the property's default value.
				string innerXml = XmlConfiguration.SelectSingleNode("//setting[@name='" + setProp.Name + "']").FirstChild.InnerXml;
				var xs = new XmlSerializer(typeof(string[]));
				var list = (string[])xs.Deserialize(new XmlTextReader(innerXml, XmlNodeType.Element, null));

				if (fullTypeName == "System.Collections.Specialized.StringCollection")
				{
					var strColl = new StringCollection();
					strColl.AddRange(list);
					return strColl;
				}
				// Xml-serialised properties of any type other than StringCollection return the
				// stored XML for the base class to deserialise.
				return innerXml;
			}
			catch (Exception)
			{
				// Fetch the default value
				if (setProp.DefaultValue != null)
				{
					// Defaults are read the same way as stored values: plain text for String, and
					// a serialised string array for everything else.
					if (setProp.SerializeAs.ToString() == "String")
					{
						return setProp.DefaultValue.ToString();
					}
					else
					{
						// More complex data type, including string collections
						string fullTypeName = setProp.PropertyType.ToString();
						string serializedValue = setProp.DefaultValue.ToString();

						if (fullTypeName == "System.Collections.Specialized.StringCollection")
						{
							var xs = new XmlSerializer(typeof(string[]));
							var list = (string[])xs.Deserialize(new XmlTextReader(serializedValue, XmlNodeType.Element, null));
							var strColl = new StringCollection();
							strColl.AddRange(list);
							return strColl;
						}
						return serializedValue;
					}
				}
				// With neither a stored value nor a default, every property type receives an empty
				// string.
				return String.Empty;
			}
		}
		#endregion

		#region Save
		/// <summary>
		/// Stores a group of property values.
		/// </summary>
		/// <param name="context">Settings context</param>
		/// <param name="settings">Setting properties</param>
		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection settings)
		{
			// Every value is written into the in-memory document before the single save below. A
			// failed save leaves the document changed but the file unchanged.
			foreach (SettingsPropertyValue setProp in settings)
			{
				SetSetting(setProp);
			}

			try
			{
				// Make sure our path is created
				if (!Directory.Exists(GetAppPath()))
				{
					Directory.CreateDirectory(GetAppPath());
				}

				// Save the configuration
				XmlConfiguration.Save(SettingsFilePath);
			}
			catch (Exception exception)
			{
				// Save errors are logged, not rethrown, so callers are never told that persisting
				// failed.
				if (Logger != null)
				{
					Logger.Log(exception.Message, Category.Exception, Priority.Medium);
				}
			}
		}

		/// <summary>
		/// Sets a single setting
		/// </summary>
		/// <param name="setProp">Settings property</param>
		private void SetSetting(SettingsPropertyValue setProp)
		{
			// Null means either no setting node exists or it has no child. In both cases a new
			// setting element is appended, which can leave a second node with the same name.
			XmlNode currentNode = null;

			try
			{
				// Grab the existing node if it's there
				XmlNode node = XmlConfiguration.SelectSingleNode("//setting[@name='" + setProp.Name + "']");

				if (node != null)
				{
					currentNode = node.FirstChild;
				}
			}
			catch (Exception)
			{
				currentNode = null;

				// node may be null
			}

			//update or create the setting
			if (currentNode != null)
			{
				// Update existing setting
				if (setProp.Property.SerializeAs.ToString() == "String")
				{
					currentNode.InnerText = Convert.ToString(setProp.SerializedValue);
				}
				else
				{
					//XmlSerialized - serialized the object and store it
					currentNode.InnerXml = setProp.SerializedValue.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
				}
			}
			else
			{
				//create a new setting in the xml file
				XmlNode settingNode = XmlConfiguration.SelectSingleNode("//" + AppNode);
				XmlElement newSetting = m_XmlDoc.CreateElement("setting");
				newSetting.SetAttribute("name", setProp.Name);

				if (setProp.Property.SerializeAs.ToString() == "String")
				{
					newSetting.SetAttribute("serializeAs", "String");
				}
				else
				{
					newSetting.SetAttribute("serializeAs", "Xml");
				}

				// This assumes the AppNode element exists. When loading failed, settingNode is
				// null and this call throws to the caller of SetPropertyValues.
				settingNode.AppendChild(newSetting);

				XmlElement valueElement = m_XmlDoc.CreateElement("value");
				if (setProp.Property.SerializeAs.ToString() == "String")
				{
					valueElement.InnerText = Convert.ToString(setProp.SerializedValue);
				}
				else
				{
					valueElement.InnerXml = setProp.SerializedValue.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
				}
				newSetting.AppendChild(valueElement);
			}
		}
		#endregion
	}
}
