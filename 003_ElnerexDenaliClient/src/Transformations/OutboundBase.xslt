<?xml version="1.0" encoding="utf-8"?>
<!-- Host map XML to server XML. Every object of the host's map (an element with an OId) is bound
     into the channel's model (OutbindSimpleObject, weighted by its position among the objects of
     its containing property) and written as a server element with its id and weight, links with
     their target. A value element becomes a server element with its index path (m:Index; a private
     or isolated value's ends in "@" and the current user's id), its context (m:Context, for private
     or personalised values) and one child element per attribute.
     Groups are not written: they live on in the index paths of their values ("0#Group#0").
     Contained objects are written inside their parent. -->
<xsl:stylesheet version="1.0"
                xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:b="http://schemas.elnerex.com/Denali/Base/2006"
                xmlns:out="http://schemas.elnerex.com/Denali/OutboundBase/2006"
                xmlns:c="http://schemas.elnerex.com/Denali/Core/2005"
                xmlns:m="http://schemas.elnerex.com/Denali/Model/2005"
                xmlns:mx="http://schemas.elnerex.com/Denali/ModelExtension/2009"
                exclude-result-prefixes="b out">

  <xsl:import href="Base.xslt"/>

  <xsl:output method="xml" omit-xml-declaration="yes" encoding="utf-8"/>

  <!-- Passed by the channel for its messages. -->
  <xsl:param name="out:MaximalDescriptionLength" select="64"/>
  <xsl:param name="out:IgnoreMessage" select="false()"/>
  <xsl:param name="out:Muted" select="false()"/>
  <xsl:param name="out:SId" select="''"/>
  <xsl:param name="out:LastTNum" select="''"/>
  <xsl:param name="out:WithLink" select="false()"/>
  <xsl:param name="out:LinkId" select="''"/>
  <xsl:param name="out:ParentId" select="''"/>
  <xsl:param name="out:ParentSId" select="''"/>
  <xsl:param name="out:SkipTNum" select="false()"/>

  <!-- Set by the channel (Space, Domain) for a channel with an inherited root. -->
  <xsl:param name="out:InheritId" select="''"/>
  <xsl:param name="out:InheritSId" select="''"/>

  <xsl:template match="/">
    <xsl:choose>
      <!-- A channel's message: an m:Set of its root (in its space; a new root gets one). An import
           with a link also links the new root from its parent (a DocumentLink named after the
           central topic, in the space this request allocated). -->
      <xsl:when test="contains($b:Modes, ' Execute ') or contains($b:Modes, ' Import ')">
        <m:Set>
          <xsl:if test="$out:SId != ''">
            <xsl:attribute name="SId"><xsl:value-of select="$out:SId"/></xsl:attribute>
            <xsl:attribute name="LastTNum"><xsl:value-of select="$out:LastTNum"/></xsl:attribute>
          </xsl:if>
          <m:Root Id="{$b:RootId}">
            <xsl:if test="$out:InheritId != ''">
              <xsl:attribute name="InheritId"><xsl:value-of select="$out:InheritId"/></xsl:attribute>
              <xsl:attribute name="InheritSId"><xsl:value-of select="$out:InheritSId"/></xsl:attribute>
            </xsl:if>
          </m:Root>
          <xsl:apply-templates select="//*[@OId][not(ancestor::*[@OId])]" mode="out:object"/>
        </m:Set>
        <xsl:if test="$out:WithLink">
          <m:Set SId="{$out:ParentSId}">
            <m:Root Id="{$out:ParentId}"/>
            <m:Root Id="{$b:RootId}" SId="Allocated"/>
            <m:Any m:Id="{$out:ParentId}" m:RefOnly="true">
              <c:DocumentLink m:Id="{$out:LinkId}" m:TargetId="{$b:RootId}" m:TargetSId="Allocated">
                <c:Name m:Index="0"><c:Name><xsl:value-of select="(//*[@OId])[2]/*[local-name() = 'Text']/@PlainText"/></c:Name></c:Name>
              </c:DocumentLink>
            </m:Any>
          </m:Set>
        </xsl:if>
      </xsl:when>
      <xsl:otherwise>
        <xsl:apply-templates select="//*[@OId][not(ancestor::*[@OId])]" mode="out:object"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- An object; the top one has no parent, the others are bound under the containing property
       that holds them, at their position among its objects. -->
  <xsl:template match="*" mode="out:object">
    <xsl:param name="parentId" select="''"/>
    <xsl:param name="containingProperty" select="''"/>
    <xsl:variable name="bound">
      <xsl:choose>
        <!-- An object the channel's model holds already (an edit of an open channel) keeps its place. -->
        <xsl:when test="($parentId = '' and contains($b:Modes, ' Execute ')) or out:FindParentId(string(@OId)) != ''">
          <xsl:value-of select="@OId"/>
        </xsl:when>
        <xsl:when test="$parentId = ''">
          <xsl:value-of select="out:OutbindSimpleObject(string(@OId), local-name())"/>
        </xsl:when>
        <xsl:otherwise>
          <xsl:value-of select="out:OutbindSimpleObject(string(@OId), $parentId, $containingProperty, local-name(), string(position()), string(last()))"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="id" select="string($bound)"/>
    <xsl:element name="c:{local-name()}">
      <xsl:attribute name="m:Id"><xsl:value-of select="$id"/></xsl:attribute>
      <xsl:attribute name="m:Weight"><xsl:value-of select="out:GetWeight($id)"/></xsl:attribute>
      <xsl:if test="@TargetId and @TargetSId and out:IsLink($id)
                    and out:SetLinkTarget($id, string(@TargetId), string(@TargetSId))">
        <xsl:attribute name="m:TargetId"><xsl:value-of select="out:LinkTargetId($id)"/></xsl:attribute>
        <xsl:attribute name="m:TargetSId"><xsl:value-of select="out:LinkTargetSpaceId($id)"/></xsl:attribute>
      </xsl:if>
      <xsl:apply-templates select="*" mode="out:property">
        <xsl:with-param name="id" select="$id"/>
      </xsl:apply-templates>
    </xsl:element>
  </xsl:template>

  <!-- A property of object $id: a container of objects, a group, or a value. $groupPath is the
       schema path of the enclosing groups ("Group/"), $indexSuffix their part of the index path
       ("#Group#0"), innermost first. -->
  <xsl:template match="*" mode="out:property">
    <xsl:param name="id"/>
    <xsl:param name="groupPath" select="''"/>
    <xsl:param name="indexSuffix" select="''"/>
    <xsl:variable name="name" select="local-name()"/>
    <xsl:variable name="path" select="concat($groupPath, $name)"/>
    <xsl:variable name="index" select="count(preceding-sibling::*[local-name() = $name])"/>
    <xsl:choose>
      <xsl:when test="out:IsObjectContainer($id, $path)">
        <xsl:apply-templates select="*[@OId]" mode="out:object">
          <xsl:with-param name="parentId" select="$id"/>
          <xsl:with-param name="containingProperty" select="$name"/>
        </xsl:apply-templates>
      </xsl:when>
      <xsl:when test="out:IsGroup($id, $path)">
        <xsl:apply-templates select="*" mode="out:property">
          <xsl:with-param name="id" select="$id"/>
          <xsl:with-param name="groupPath" select="concat($path, '/')"/>
          <xsl:with-param name="indexSuffix" select="concat('#', $name, '#', $index, $indexSuffix)"/>
        </xsl:apply-templates>
      </xsl:when>
      <xsl:otherwise>
        <!-- A custom attribute the host has marked personalised takes that context. -->
        <xsl:variable name="customContext">
          <xsl:if test="@Uri">
            <xsl:value-of select="out:GetCustomPropertyContext(string(@Uri))"/>
          </xsl:if>
        </xsl:variable>
        <xsl:variable name="context">
          <xsl:choose>
            <xsl:when test="string($customContext) != ''">
              <xsl:value-of select="$customContext"/>
            </xsl:when>
            <xsl:otherwise>
              <xsl:value-of select="out:GetPropertyContext($id, $path)"/>
            </xsl:otherwise>
          </xsl:choose>
        </xsl:variable>
        <xsl:element name="{concat(out:GetNamespacePrefix($id, $path), ':', $name)}">
          <!-- A private or isolated value is the current user's own: its index carries the user ("0@5"). -->
          <xsl:attribute name="m:Index">
            <xsl:value-of select="concat($index, $indexSuffix)"/>
            <xsl:if test="($context = 'private' or $context = 'isolated') and $b:CurrentUserId != ''">
              <xsl:value-of select="concat('@', $b:CurrentUserId)"/>
            </xsl:if>
          </xsl:attribute>
          <xsl:if test="string($context) != ''">
            <xsl:attribute name="m:Context"><xsl:value-of select="$context"/></xsl:attribute>
          </xsl:if>
          <!-- The values the server extracts (for a search), as the schema names them. -->
          <xsl:variable name="withExtracts" select="out:GetWithExtracts($id, $path)"/>
          <xsl:if test="$withExtracts != ''">
            <xsl:attribute name="m:WithExtracts"><xsl:value-of select="$withExtracts"/></xsl:attribute>
          </xsl:if>
          <xsl:for-each select="@*[namespace-uri() = '']">
            <xsl:element name="c:{local-name()}">
              <xsl:variable name="extract" select="out:GetExtract($id, $path, local-name())"/>
              <xsl:if test="$extract != ''">
                <xsl:attribute name="m:Extract"><xsl:value-of select="$extract"/></xsl:attribute>
              </xsl:if>
              <xsl:value-of select="."/>
            </xsl:element>
          </xsl:for-each>
        </xsl:element>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
