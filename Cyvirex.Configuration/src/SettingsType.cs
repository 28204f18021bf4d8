using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Cyvirex.Configuration
{
    /// <remarks/>
    //<xs:element name="Settings">
    [Serializable]
    [XmlRoot("Settings", Namespace = "", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class SettingsType
    {
        /// <remarks/>
        //  <xs:element name="CAT" type="CATType" minOccurs="1" maxOccurs="unbounded" />
        public CATType CAT { get; set; }
    }


    /// <remarks/>
    //<xs:element name="CAT" minOccurs="1" maxOccurs="unbounded">
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class CATType
    {
        /// <remarks/>
        /*
                <xs:element name="MOD" minOccurs="1" maxOccurs="unbounded">
                  <xs:complexType>
                    <xs:sequence>
                      <xs:element name="LEV1" minOccurs="1" maxOccurs="unbounded">
                        <xs:complexType>
                          <xs:sequence>
                            <xs:element name="LEV2" minOccurs="1" maxOccurs="unbounded">
                              <xs:complexType>
                                <xs:sequence>
                                  <xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
                                    <xs:complexType>
                                      <xs:sequence>
                                        <xs:element name="Default">
                                          <xs:complexType>
                                            <xs:attribute name="val" type="xs:string" use="required" />
                                          </xs:complexType>
                                        </xs:element>
                                        <xs:element name="Val" type="xs:c?" minOccurs="0" />
                                      </xs:sequence>
                                      <xs:attribute name="name" type="xs:string" use="required" />
                                      <xs:attribute name="ver" type="xs:string" use="required" />
                                      <xs:attribute name="type" type="xs:c?" use="required" />
                                      <xs:attribute name="desc" type="xs:c?" use="required" />
                                    </xs:complexType>
                                  </xs:element>
                                  <xs:element name="LEV3" minOccurs="0" maxOccurs="unbounded">
                                    <xs:complexType>
                                      <xs:sequence>
                                        <xs:element name="LEV4" minOccurs="0" maxOccurs="unbounded">
                                          <xs:complexType>
                                            <xs:sequence>
                                              <xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
                                                <xs:complexType>
                                                  <xs:sequence>
                                                    <xs:element name="Default" type="xs:c?" minOccurs="0" />
                                                    <xs:element name="Val">
                                                      <xs:complexType />
                                                    </xs:element>
                                                  </xs:sequence>
                                                  <xs:attribute name="name" type="xs:string" use="required" />
                                                  <xs:attribute name="ver" type="xs:string" use="required" />
                                                  <xs:attribute name="type" type="xs:c?" use="required" />
                                                  <xs:attribute name="desc" type="xs:c?" use="required" />
                                                </xs:complexType>
                                              </xs:element>
                                            </xs:sequence>
                                            <xs:attribute name="name" type="xs:c?" use="required" />
                                          </xs:complexType>
                                        </xs:element>
                                      </xs:sequence>
                                      <xs:attribute name="name" type="xs:c?" use="required" />
                                    </xs:complexType>
                                  </xs:element>
                                </xs:sequence>
                                <xs:attribute name="name" type="xs:c?" use="required" />
                              </xs:complexType>
                            </xs:element>
                          </xs:sequence>
                          <xs:attribute name="name" type="xs:c?" use="required" />
                        </xs:complexType>
                      </xs:element>
                    </xs:sequence>
                    <xs:attribute name="name" type="xs:c?" use="required" />
                  </xs:complexType>
                </xs:element>
        */

        public MODType MOD { get; set; }

        /// <remarks/>
        //  <xs:attribute name="name" type="xs:c?" use="required" />
        [XmlAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    //<xs:element name="MOD" minOccurs="1" maxOccurs="unbounded">
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class MODType
    {
        /// <remarks/>
        //<xs:element name="LEV1" minOccurs="1" maxOccurs="unbounded">
        public LEV1Type LEV1 { get; set; }

        /// <remarks/>
        //<xs:attribute name="name" type="xs:c?" use="required" />
        [XmlAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    //<xs:element name="LEV1" minOccurs="1" maxOccurs="unbounded">
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class LEV1Type
    {
        /// <remarks/>
        //<xs:element name="LEV2" minOccurs="1" maxOccurs="unbounded">
        public LEV2Type LEV2 { get; set; }

        /// <remarks/>
        //<xs:attribute name="name" type="xs:c?" use="required" />
        [XmlAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    //<xs:element name="LEV2" minOccurs="1" maxOccurs="unbounded">
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class LEV2Type
    {
        /// <remarks/>
        /*
         <xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
                                    <xs:complexType>
                                      <xs:sequence>
                                        <xs:element name="Default">
                                          <xs:complexType>
                                            <xs:attribute name="val" type="xs:string" use="required" />
                                          </xs:complexType>
                                        </xs:element>
                                        <xs:element name="Val" type="xs:c?" minOccurs="0" />
                                      </xs:sequence>
                                      <xs:attribute name="name" type="xs:string" use="required" />
                                      <xs:attribute name="ver" type="xs:string" use="required" />
                                      <xs:attribute name="type" type="xs:c?" use="required" />
                                      <xs:attribute name="desc" type="xs:c?" use="required" />
         */
        [XmlElement("Setting")]
        public SettingType[] Setting { get; set; }

        /// <remarks/>
        /*
         <xs:element name="LEV3" minOccurs="0" maxOccurs="unbounded">
                                    <xs:complexType>
                                      <xs:sequence>
                                        <xs:element name="LEV4" minOccurs="0" maxOccurs="unbounded">
                                          <xs:complexType>
                                            <xs:sequence>
                                              <xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
                                                <xs:complexType>
                                                  <xs:sequence>
                                                    <xs:element name="Default" type="xs:c?" minOccurs="0" />
                                                    <xs:element name="Val">
                                                      <xs:complexType />
                                                    </xs:element>
                                                  </xs:sequence>
                                                  <xs:attribute name="name" type="xs:string" use="required" />
                                                  <xs:attribute name="ver" type="xs:string" use="required" />
                                                  <xs:attribute name="type" type="xs:c?" use="required" />
                                                  <xs:attribute name="desc" type="xs:c?" use="required" />
                                                </xs:complexType>
                                              </xs:element>
                                            </xs:sequence>
                                            <xs:attribute name="name" type="xs:c?" use="required" />
                                          </xs:complexType>
                                        </xs:element>
                                      </xs:sequence>
                                      <xs:attribute name="name" type="xs:c?" use="required" />
                                    </xs:complexType>
                                  </xs:element>
                                </xs:sequence>
        */

        public LEV3Type LEV3 { get; set; }

        /// <remarks/>
        //<xs:attribute name="name" type="xs:c?" use="required" />
        [XmlAttribute]
        public string name { get; set; }
    }
    
    //   <xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
    /// <remarks/>
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    public class SettingType
    {
        /// <remarks/>
        /*
         <xs:element name="Default">
          <xs:complexType>
        </xs:element>
         */
        public DefaultType Default { get; set; }


        //<xs:element name="Val" type="xs:c?" minOccurs="0" />
        public string Val { get; set; }
        
        //<xs:attribute name="name" type="xs:string" use="required" />
        [XmlAttribute]
        public string name { get; set; }

        //<xs:attribute name="ver" type="xs:string" use="required" />
        [XmlAttribute]
        public string ver { get; set; }

        //<xs:attribute name="type" type="xs:c?" use="required" />
        [XmlAttribute]
        public string type { get; set; }

        //<xs:attribute name="desc" type="xs:c?" use="required" />
        [XmlAttribute]
        public string desc { get; set; }
    }


    /// <remarks/>
    // <xs:element name="Default">
    //      <xs:complexType>
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class DefaultType
    {

        //  <xs:attribute name="val" type="xs:string" use="required" />
        [XmlAttribute("val")]
        public string Val { get; set; }
    }
    
    /// <remarks/>
    /*
    <xs:element name="LEV4" minOccurs="0" maxOccurs="unbounded">
    	<xs:complexType>
    		<xs:sequence>
    			<xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
    			</xs:element>
    		</xs:sequence>
    		<xs:attribute name="name" type="xs:c?" use="required" />
    	<xs:complexType/>
    </xs:element>
    */
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class LEV4Type
    {

        /// <remarks/>
        //  <xs:element name="Setting" minOccurs="0" maxOccurs="unbounded">
        [XmlElement("Setting")]
        public SettingType[] Setting { get; set; }

        /// <remarks/>
        //<xs:attribute name="name" type="xs:c?" use="required" /> 
        [XmlAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    /*
     * <xs:element name="LEV3" minOccurs="0" maxOccurs="unbounded">
                  <xs:complexType>
                    <xs:sequence>
                      <xs:element name="LEV4" minOccurs="0" maxOccurs="unbounded">
                      </xs:element>
                    </xs:sequence>
                    <xs:attribute name="name" type="xs:c?" use="required" />
                  </xs:complexType>
                </xs:element>
     */
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class LEV3Type
    {
        /// <remarks/>
        //  <xs:element name="LEV4" minOccurs="0" maxOccurs="unbounded">
        [XmlElement("LEV4")]
        public LEV4Type[] LEV4 { get; set; }

        /// <remarks/>
        //<xs:attribute name="name" type="xs:c?" use="required" />
        [XmlAttribute]
        public string name { get; set; }
    }
}
