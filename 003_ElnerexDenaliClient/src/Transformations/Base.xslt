<?xml version="1.0" encoding="utf-8"?>
<!-- Shared by InboundBase.xslt and OutboundBase.xslt, which import it as "Base.xslt" (resolved by
     StylesheetManager). The channel registers its context under the Base namespace and passes
     these parameters in it. -->
<xsl:stylesheet version="1.0"
                xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:b="http://schemas.elnerex.com/Denali/Base/2006"
                exclude-result-prefixes="b">

  <!-- The channel's root object id, 16 bytes in Base64. -->
  <xsl:param name="b:RootId" select="''"/>
  <xsl:param name="b:CurrentUserId" select="''"/>
  <xsl:param name="b:ProgressiveLoading" select="false()"/>

  <!-- The channel modes of this transformation, each followed by a space (see Context.GetMode):
       test one with contains($b:Modes, ' Name '). -->
  <xsl:variable name="b:Modes" select="concat(' ', b:GetMode())"/>

  <!-- The namespace of the host's map elements. -->
  <xsl:variable name="b:ApplicationNamespace" select="'http://schemas.elnerex.com/DalnoRix/Application/2003'"/>
</xsl:stylesheet>
