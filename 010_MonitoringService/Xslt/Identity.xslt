<?xml version="1.0" encoding="utf-8"?>
<!-- Converter for an application that writes its XML in the service's own form (the operations of
     an XML operation file, or the OIT data of OITProcessXml): every node is copied as it is. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
