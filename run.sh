#!/bin/bash
# Starts the program with its stand-ins; its settings point it at them (see README).
source "$(dirname "$0")/stand-ins.sh" || exit 1
trap stop_stand_ins EXIT
EXE=src/bin/Debug/net48/LFEncoder.exe
# 用户设置 / user settings, where Mono keeps them for this exe: the cloud and the reader port of the stand-ins
python3 - "$ROOT/$EXE" "$LFENC_CLOUD" "$LFENC_PORT" <<'PY'
import hashlib, os, re, sys
exe, url, port = sys.argv[1:]
d = os.path.join(os.environ.get("XDG_DATA_HOME") or os.path.expanduser("~/.local/share"),
                 "SyvaNor/LFEncoder.exe_Url_" + hashlib.sha1(("file://" + exe).encode()).hexdigest())
os.makedirs(d, exist_ok=True)
path = os.path.join(d, "user.config")
# 新文件要有 userSettings 的节声明，否则 Mono 不认 / a new file needs the section declaration that Mono's Save writes
s = open(path).read() if os.path.exists(path) else ('<configuration><configSections>'
    '<sectionGroup name="userSettings" type="System.Configuration.UserSettingsGroup, System">'
    '<section name="RalreNo.Properties.Settings" type="System.Configuration.ClientSettingsSection, System" allowExeDefinition="MachineToLocalUser" />'
    '</sectionGroup></configSections>'
    '<userSettings><RalreNo.Properties.Settings></RalreNo.Properties.Settings></userSettings></configuration>')
for name, value in (("api_url", url), ("portname", port)):
    s = re.sub(r'\s*<setting name="%s".*?</setting>' % name, "", s, flags=re.S)
    s = s.replace("<RalreNo.Properties.Settings>", '<RalreNo.Properties.Settings><setting name="%s" serializeAs="String"><value>%s</value></setting>' % (name, value), 1)
open(path, "w").write(s)
PY
$MONO "$EXE"
