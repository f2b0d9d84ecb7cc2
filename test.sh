#!/usr/bin/env bash
# Builds both programs and runs all tests: the site's against a fresh database and the served
# site (start.sh), ImageKnife's under Xvfb. Ends with a "N passed, N failed" line.
set -e
cd "$(dirname "$0")"
RESET=1 bash start.sh
trap 'bash start.sh stop' EXIT
xbuild /nologo /v:minimal src/ImageKnife.csproj
rm -rf tests/bin && mkdir -p tests/bin
cp src/bin/*.dll build/ImageKnife.exe tests/site/site.tests.dll.config tests/bin/
mcs -nologo -nowarn:436 -target:library -out:tests/bin/site.tests.dll -pkg:nunit -r:System.Data -r:System.Configuration -r:tests/bin/sc.dll tests/site/*.cs
mcs -nologo -target:library -out:tests/bin/ImageKnife.tests.dll -pkg:nunit -r:System.Windows.Forms -r:System.Drawing -r:tests/bin/ImageKnife.exe tests/ImageKnife/*.cs
until curl -s -o /dev/null http://127.0.0.1:8080/sc/default.aspx; do sleep 1; done
set +e
nunit-console -nologo tests/bin/site.tests.dll -xml=tests/bin/site.xml "$@"
xvfb-run -a -s "-screen 0 1024x768x24" nunit-console -nologo tests/bin/ImageKnife.tests.dll -xml=tests/bin/ImageKnife.xml "$@" 2>&1 | grep -v '^ALSA'
python3 - tests/bin/site.xml tests/bin/ImageKnife.xml <<'PY'
import sys, xml.etree.ElementTree as ET
passed = failed = 0
for f in sys.argv[1:]:
    for case in ET.parse(f).iter("test-case"):
        if case.get("executed") == "True":
            if case.get("success") == "True": passed += 1
            else: failed += 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
