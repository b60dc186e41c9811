<?xml version="1.0" encoding="utf-8"?>
<!-- Server XML to host map XML. First every object (an element with an m:Id) is bound into the
     channel's model: under its parent and the containing property the schema gives for its type,
     with its weight, its link target, and the index path of each of its values (InbindIndex).
     Then each object is written from the model: its values, its groups rebuilt from the index
     paths (FirstGroup/NextGroup), and its containers (FirstObjectObjects/NextObjectObjects) with
     the contained objects in weight order. With the StripDenaliOnlyProperties mode the values the
     schema marks as Denali-only are left out. The result is in the order of the model, not of the
     schema: the channel passes it through Reorder.xslt. -->
<xsl:stylesheet version="1.0"
                xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:b="http://schemas.elnerex.com/Denali/Base/2006"
                xmlns:in="http://schemas.elnerex.com/Denali/InboundBase/2006"
                xmlns:out="http://schemas.elnerex.com/Denali/OutboundBase/2006"
                xmlns:m="http://schemas.elnerex.com/Denali/Model/2005"
                xmlns:ap="http://schemas.elnerex.com/DalnoRix/Application/2003"
                xmlns:msxsl="urn:schemas-microsoft-com:xslt"
                exclude-result-prefixes="b in out m msxsl">

  <xsl:import href="Base.xslt"/>

  <xsl:output method="xml" encoding="utf-8"/>

  <!-- Passed by the channel for its messages. -->
  <xsl:param name="in:SId" select="''"/>
  <xsl:param name="in:CurrentSpaceId" select="''"/>
  <xsl:param name="out:SkipTNum" select="false()"/>

  <xsl:variable name="in:Strip" select="contains($b:Modes, ' StripDenaliOnlyProperties ')"/>

  <xsl:template match="/">
    <!-- A server answer: what it tells of the channel's root (the transaction number and object
         count of a snapshot, a cached copy still valid, the transactions read, a revert); objects
         sent as stubs (m:More) are read now, or later through the channel in progressive loading. -->
    <xsl:variable name="state">
      <xsl:for-each select="//m:Snapshot[@RootId = $b:RootId]">
        <xsl:value-of select="in:FoundTransaction(string(@TNum))"/>
        <xsl:if test="@NotExpired = 'true'"><xsl:value-of select="in:SetNotExpired()"/></xsl:if>
        <xsl:if test="contains($b:Modes, ' Open ')"><xsl:value-of select="in:SetCount(string(@Count))"/></xsl:if>
        <xsl:value-of select="in:IncrementLoadedCount(string(count(.//*[@m:Id][not(@m:More)])))"/>
      </xsl:for-each>
      <xsl:for-each select="//m:Echo[contains(concat(' ', @RootIds, ' '), concat(' ', $b:RootId, ' '))] | //m:Transaction[contains(concat(' ', @RootIds, ' '), concat(' ', $b:RootId, ' '))]">
        <xsl:value-of select="in:InbindTransaction(string(@TNum))"/>
        <xsl:value-of select="in:SetRevertHappened(string(@TypeUri))"/>
      </xsl:for-each>
    </xsl:variable>
    <xsl:variable name="expanded">
      <xsl:value-of select="$state"/>
      <xsl:apply-templates select="/*" mode="in:expand"/>
    </xsl:variable>
    <xsl:apply-templates select="msxsl:node-set($expanded)" mode="in:answer"/>
  </xsl:template>

  <xsl:template match="*" mode="in:expand">
    <xsl:choose>
      <xsl:when test="@m:More = 'true' and $b:ProgressiveLoading">
        <xsl:if test="in:ContinueRetrieveAsync(string(@m:Id))"><xsl:copy-of select="."/></xsl:if>
      </xsl:when>
      <xsl:when test="@m:More = 'true'">
        <xsl:apply-templates select="in:ContinueRetrieve(string(@m:Id))" mode="in:expand"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:copy>
          <xsl:copy-of select="@*"/>
          <xsl:apply-templates select="node()" mode="in:expand"/>
        </xsl:copy>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="text()" mode="in:expand">
    <xsl:copy/>
  </xsl:template>

  <!-- The objects of the channel's root: those of a snapshot or a plain document, and those of
       the changes (m:Set) made to that root. -->
  <xsl:template match="/" mode="in:answer">
    <xsl:variable name="objects" select="//*[@m:Id][not(ancestor::*[@m:Id])][not(ancestor::m:Set) or ancestor::m:Set[1]/m:Root[1]/@Id = $b:RootId]"/>
    <xsl:variable name="bound">
      <xsl:apply-templates select="$objects" mode="in:bind"/>
    </xsl:variable>
    <!-- Writing starts only once the whole input is bound. -->
    <xsl:if test="string($bound) != ''">
      <xsl:apply-templates select="$objects" mode="in:write"/>
    </xsl:if>
  </xsl:template>

  <!-- Binding: the results of the calls go to a discarded variable. -->
  <xsl:template match="*" mode="in:bind">
    <xsl:param name="parentId" select="''"/>
    <xsl:variable name="id" select="string(@m:Id)"/>
    <xsl:choose>
      <xsl:when test="$parentId = ''">
        <xsl:value-of select="in:InbindSimpleObject($id, local-name())"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="in:InbindSimpleObject($id, $parentId, in:GetContainingProperty($parentId, local-name()), local-name())"/>
      </xsl:otherwise>
    </xsl:choose>
    <xsl:choose>
      <xsl:when test="@m:Weight">
        <xsl:value-of select="in:SetWeight($id, string(@m:Weight))"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="in:SetWeight($id, 'nil')"/>
      </xsl:otherwise>
    </xsl:choose>
    <xsl:if test="@m:TargetId and @m:TargetSId and in:IsLink($id)">
      <xsl:value-of select="in:SetLinkTarget($id, string(@m:TargetId), string(@m:TargetSId))"/>
    </xsl:if>
    <!-- A per-user value ("0@5") is bound under its raw index, and only for its own user. -->
    <xsl:for-each select="*[not(@m:Id)][in:GetUserIdFromIndex(string(@m:Index)) = '' or in:GetUserIdFromIndex(string(@m:Index)) = $b:CurrentUserId]">
      <xsl:value-of select="in:InbindIndex($id, local-name(), in:GetRawIndex(string(@m:Index)))"/>
    </xsl:for-each>
    <xsl:apply-templates select="*[@m:Id]" mode="in:bind">
      <xsl:with-param name="parentId" select="$id"/>
    </xsl:apply-templates>
  </xsl:template>

  <!-- Writing an object. -->
  <xsl:template match="*" mode="in:write">
    <xsl:variable name="id" select="string(@m:Id)"/>
    <xsl:element name="ap:{in:GetObjectName($id)}" namespace="{$b:ApplicationNamespace}">
      <xsl:attribute name="OId"><xsl:value-of select="$id"/></xsl:attribute>
      <xsl:if test="@m:TargetId and @m:TargetSId">
        <xsl:attribute name="TargetId"><xsl:value-of select="@m:TargetId"/></xsl:attribute>
        <xsl:attribute name="TargetSId"><xsl:value-of select="@m:TargetSId"/></xsl:attribute>
      </xsl:if>
      <xsl:call-template name="in:Values">
        <xsl:with-param name="id" select="$id"/>
        <xsl:with-param name="name" select="in:FirstValue($id)"/>
      </xsl:call-template>
      <xsl:call-template name="in:Groups">
        <xsl:with-param name="id" select="$id"/>
        <xsl:with-param name="name" select="in:FirstGroup($id)"/>
      </xsl:call-template>
      <xsl:call-template name="in:Containers">
        <xsl:with-param name="id" select="$id"/>
        <xsl:with-param name="name" select="in:FirstObjectObjects($id, '')"/>
      </xsl:call-template>
    </xsl:element>
  </xsl:template>

  <!-- The values of the current group of object $id (of the object itself outside a group), from
       $name on; the context node is the object's server element. -->
  <xsl:template name="in:Values">
    <xsl:param name="id"/>
    <xsl:param name="name"/>
    <xsl:if test="$name != ''">
      <xsl:variable name="indexPath" select="in:GetValueIndexPath($id)"/>
      <xsl:variable name="schemaPath" select="in:GetSchemaPathFromValueIndexPath($id)"/>
      <xsl:if test="not($in:Strip and in:IsDenaliOnlyProperty($id, $schemaPath))">
        <xsl:for-each select="*[not(@m:Id)][local-name() = $name][in:GetRawIndex(string(@m:Index)) = $indexPath]
                              [in:GetUserIdFromIndex(string(@m:Index)) = '' or in:GetUserIdFromIndex(string(@m:Index)) = $b:CurrentUserId][1]">
          <xsl:element name="ap:{in:GetElementApNameFromName($name)}" namespace="{$b:ApplicationNamespace}">
            <xsl:for-each select="*">
              <xsl:attribute name="{local-name()}"><xsl:value-of select="."/></xsl:attribute>
            </xsl:for-each>
          </xsl:element>
        </xsl:for-each>
      </xsl:if>
      <xsl:call-template name="in:Values">
        <xsl:with-param name="id" select="$id"/>
        <xsl:with-param name="name" select="in:NextValue($id)"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <!-- The groups of object $id at the current level, from $name on; $path is the schema path of
       the enclosing groups ("Group/"). -->
  <xsl:template name="in:Groups">
    <xsl:param name="id"/>
    <xsl:param name="name"/>
    <xsl:param name="path" select="''"/>
    <xsl:if test="$name != ''">
      <xsl:variable name="groupPath" select="concat($path, $name)"/>
      <xsl:element name="ap:{$name}" namespace="{$b:ApplicationNamespace}">
        <xsl:call-template name="in:Values">
          <xsl:with-param name="id" select="$id"/>
          <xsl:with-param name="name" select="in:FirstValue($id)"/>
        </xsl:call-template>
        <xsl:call-template name="in:Groups">
          <xsl:with-param name="id" select="$id"/>
          <xsl:with-param name="name" select="in:FirstGroup($id)"/>
          <xsl:with-param name="path" select="concat($groupPath, '/')"/>
        </xsl:call-template>
        <xsl:call-template name="in:Containers">
          <xsl:with-param name="id" select="$id"/>
          <xsl:with-param name="path" select="$groupPath"/>
          <xsl:with-param name="name" select="in:FirstObjectObjects($id, $groupPath)"/>
        </xsl:call-template>
      </xsl:element>
      <xsl:call-template name="in:Groups">
        <xsl:with-param name="id" select="$id"/>
        <xsl:with-param name="name" select="in:NextGroup($id)"/>
        <xsl:with-param name="path" select="$path"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <!-- The object containers of object $id under schema path $path, from $name on: each with the
       contained objects whose containing property it is, in weight order. An empty container is
       written only where the schema requires it. -->
  <xsl:template name="in:Containers">
    <xsl:param name="id"/>
    <xsl:param name="name"/>
    <xsl:param name="path" select="''"/>
    <xsl:if test="$name != ''">
      <xsl:variable name="containerPath">
        <xsl:if test="$path != ''"><xsl:value-of select="concat($path, '/')"/></xsl:if>
        <xsl:value-of select="$name"/>
      </xsl:variable>
      <xsl:variable name="objects" select="*[@m:Id][in:GetContainingPropertySchemaPath($id, local-name()) = string($containerPath)]"/>
      <xsl:if test="$objects or in:IsContainingPropertyRequired($id, string($containerPath))">
        <xsl:element name="ap:{$name}" namespace="{$b:ApplicationNamespace}">
          <xsl:apply-templates select="$objects" mode="in:write">
            <xsl:sort select="in:GetIndexInProperty(string(@m:Id))" data-type="number"/>
          </xsl:apply-templates>
        </xsl:element>
      </xsl:if>
      <xsl:call-template name="in:Containers">
        <xsl:with-param name="id" select="$id"/>
        <xsl:with-param name="name" select="in:NextObjectObjects($id)"/>
        <xsl:with-param name="path" select="$path"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
