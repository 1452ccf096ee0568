namespace MineNor.VELTEVIKCmnProxy {

    // The Cmn proxy's company DataSet is the server's typed DataSet (016 evvoDor.nordetraCompany): joined by deriving from it.
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("nordetraCompany")]
    public partial class nordetraCompany : evvoDor.nordetraCompany {
    }
}
