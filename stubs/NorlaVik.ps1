# Stand-in for the discovery script, which queries other machines (WMI, SSH, SNMP, Hyper-V): it answers for this
# machine alone (host name, OS, network interfaces) and writes PSXFile in the XmlSerializer form that BpXML reads.
param($DiscoverNetworks, $DiscoveryType, $Domain, $Exclusion, $NmapCpes, $PSXFile, $Server, $SNMPCommunity, $SNMPPort)

function Atributo($Classe, $Nome, $Valor) { "<BeAttribute><Class>$Classe</Class><Attribute>$Nome</Attribute><Value>$([Security.SecurityElement]::Escape("$Valor"))</Value></BeAttribute>" }

$os = (Get-Content /etc/os-release | ConvertFrom-StringData).PRETTY_NAME.Trim('"')
$nome = [Net.Dns]::GetHostName()
$interfaces = [Net.NetworkInformation.NetworkInterface]::GetAllNetworkInterfaces()
$ip = if ($DiscoveryType -eq 'Linux') { $Server } else
{
    $interfaces.GetIPProperties().UnicastAddresses | ForEach-Object Address | Where-Object { $endereco = $_; "$DiscoverNetworks" -split ',' | Where-Object { $_ -and [Net.IPNetwork]::Parse($_).Contains($endereco) } } | Select-Object -First 1
}
$componentes = -join ($interfaces | ForEach-Object {
    "<BeComponent><Name>$($_.Name)</Name><Attributes>$(-join ($_.GetIPProperties().UnicastAddresses | ForEach-Object { Atributo 'Interface' 'Address' $_.Address }))</Attributes></BeComponent>"
})
$maquina = "<BeHost><IP>$ip</IP><HostName><BeHostName><Nome>$nome</Nome><Selected>true</Selected></BeHostName></HostName><Components>$componentes</Components><Attributes>$(Atributo 'OS' 'Caption' $os)</Attributes></BeHost>"
$virtual = "<BeVirtualHost><HostName>$nome</HostName><Components>$componentes</Components><Attributes>$(Atributo 'Host' 'IP' $ip)</Attributes><GuestOS>$(Atributo 'Host' 'GuestOS' $os)</GuestOS></BeVirtualHost>"
$xml = switch ($DiscoveryType)
{
    'Linux' { $maquina }
    'HyperV' { "<ArrayOfBeHyperV><BeHyperV><HostName>$Server</HostName><VirtualHosts>$(if ($ip) { $virtual })</VirtualHosts></BeHyperV></ArrayOfBeHyperV>" }
    default { "<ArrayOfBeHost>$(if ($ip) { $maquina })</ArrayOfBeHost>" }
}
Set-Content -Path $PSXFile -Value $xml -Encoding utf8
