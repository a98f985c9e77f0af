#!/bin/sh
# Starts the configurator under Mono: usage  005_ZendeZo/run-mono.sh [DEBUG] [LOCAL] [project.scc]
# - the start checks the .NET 3.5 registry key: under Mono it is a folder in Mono's registry;
# - MONO_IOMAP=all lets the program's backslash paths work;
# - controller discovery goes to ZENDEZO_DISCOVERY (default 127.0.0.1, this machine), stored as
#   the user setting s_DiscoveryAddress (Mono keeps user settings under XDG_DATA_HOME);
# - without a display it runs under Xvfb.
dir=$(cd "$(dirname "$0")" && pwd)
exe="${ZENDEZO_EXE:-$dir/bin/Debug/net48/ZendeZo.exe}"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.zendezo-registry}"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/net framework setup/ndp/v3.5"

cfgdir="${XDG_DATA_HOME:-$HOME/.local/share}/ZendeZo/ZendeZo.exe_Url_$(printf 'file://%s' "$exe" | sha1sum | cut -c1-40)"
cfg="$cfgdir/user.config"
target="${ZENDEZO_DISCOVERY:-127.0.0.1}"
setting="<setting name=\"s_DiscoveryAddress\" serializeAs=\"String\"><value>$target</value></setting>"
mkdir -p "$cfgdir"
if [ ! -f "$cfg" ]; then
  cat > "$cfg" <<XML
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <configSections>
    <sectionGroup name="userSettings" type="System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089">
      <section name="ZendeZo.Properties.Settings" type="System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" requirePermission="false" />
    </sectionGroup>
  </configSections>
  <userSettings><ZendeZo.Properties.Settings>
  $setting
  </ZendeZo.Properties.Settings></userSettings>
</configuration>
XML
elif ! grep -q "$setting" "$cfg"; then
  # Replace a stored target (or add one) so that discovery stays on ZENDEZO_DISCOVERY.
  sed -i -e '/<setting name="s_DiscoveryAddress"/,/<\/setting>/d' -e "s|<ZendeZo.Properties.Settings>|<ZendeZo.Properties.Settings>$setting|" "$cfg"
fi

if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1600x1200x24" mono "$exe" "$@"
fi
exec mono "$exe" "$@"
