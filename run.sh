#!/bin/bash
# Starts the program with its stand-ins; its settings point it at them (see README).
source "$(dirname "$0")/stand-ins.sh" || exit 1
trap stop_stand_ins EXIT
EXE=src/bin/Debug/net48/LFEncoder.exe
# 用户设置的默认值 / user-setting defaults: the cloud and the reader port of the stand-ins
python3 - "$EXE.config" "$LFENC_CLOUD" "$LFENC_PORT" <<'PY'
import sys, re
path, url, port = sys.argv[1:]
try:
    s = open(path).read()
except IOError:
    s = '<?xml version="1.0" encoding="utf-8"?>\n<configuration>\n</configuration>\n'
s = re.sub(r'\s*<configSections>.*?</configSections>|\s*<userSettings>.*?</userSettings>', '', s, flags=re.S)
sections = ('<configSections><sectionGroup name="userSettings" type="System.Configuration.UserSettingsGroup, System, '
            'Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"><section name="RalreNo.Properties.Settings" '
            'type="System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, '
            'PublicKeyToken=b77a5c561934e089" allowExeDefinition="MachineToLocalUser" requirePermission="false" />'
            '</sectionGroup></configSections>')
values = ('<userSettings><RalreNo.Properties.Settings>'
          '<setting name="api_url" serializeAs="String"><value>%s</value></setting>'
          '<setting name="portname" serializeAs="String"><value>%s</value></setting>'
          '</RalreNo.Properties.Settings></userSettings>') % (url, port)
s = s.replace('<configuration>', '<configuration>' + sections + values, 1)
open(path, 'w').write(s)
PY
$MONO "$EXE"
