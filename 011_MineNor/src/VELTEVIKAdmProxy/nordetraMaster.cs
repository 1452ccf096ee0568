namespace MineNor.VELTEVIKAdmProxy {

    // The Adm proxy's master DataSet is the server's typed DataSet (016 evvoDor.nordetraMaster): joined by deriving from it.
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("nordetraMaster")]
    public partial class nordetraMaster : evvoDor.nordetraMaster {
    }
}
