#!/bin/bash
# Sets up the stand-ins that README.md names (packages, font fix, user32, game, bundle, bundle server,
# browser, VC++ runtime value), builds, and copies the launcher into its install folder as the setup does.
#   bash stubs/setup.sh test    then runs every test under Xvfb
#   bash stubs/setup.sh start   then starts the launcher from its install folder (on $DISPLAY, else a new Xvfb :99)
# Try-outs: VERSION=1.02 (an update), LAUNCHER_VERSION=1.2.9 (launcher update), VC_RUNTIME=0 (no VC++).
# A second run rebuilds the bundle and reuses the running server.
set -e
VERSION=${VERSION:-1.01}                  # the game version the server offers: change it to try an update
LAUNCHER_VERSION=${LAUNCHER_VERSION:-1.2.8}     # the launcher version the server asks for
cd "$(dirname "$0")/.."
stubs=$PWD/stubs out=/var/lib/topplayerpoker-stubs   # one server per machine, whichever checkout runs this
packages="mono-complete ca-certificates-mono libgdiplus xvfb fonts-nanum gcc python3 openssl"
[ "$(dpkg-query -W -f='${db:Status-Abbrev}' $packages 2>/dev/null)" = "$(printf 'ii %.0s' $packages)" ] || { apt-get update && apt-get install -y $packages; }

gcc -shared -fPIC -o $stubs/libfontfix.so $stubs/fontfix.c -ldl
gcc -shared -fPIC -o $stubs/libuser32.so $stubs/user32.c

# The game and the bundle: file entries only, one file in a subfolder.
rm -rf $out/game && mkdir -p $out/game/TopPlayerPoker_Data $out/www/LIVE/Bundles/$VERSION
mcs -r:System.Windows.Forms -r:System.Drawing -out:$out/game/탑플레이어포커.exe $stubs/Game.cs
{ echo $VERSION; head -c 64M /dev/zero; } > $out/game/TopPlayerPoker_Data/data.bin   # large enough to see Download NN% rise
python3 -c 'import os, sys, zipfile
with zipfile.ZipFile(sys.argv[2], "w") as z:
    for folder, _, files in os.walk(sys.argv[1]):
        for f in files: z.write(os.path.join(folder, f), os.path.relpath(os.path.join(folder, f), sys.argv[1]))' \
    $out/game $out/www/LIVE/Bundles/$VERSION/TopPlayerPoker.bundle
printf 'version=%s\nLauncher_version=%s\n' $VERSION $LAUNCHER_VERSION > $out/www/LIVE/Bundles/info.bundle

# The bundle server: bundles.example on this machine, its certificate trusted (Mono's store too).
[ -f $out/cert.pem ] || { pkill -f stubs/server.py && sleep 1; openssl req -x509 -newkey rsa:2048 -nodes -days 3650 \
    -subj /CN=bundles.example -addext subjectAltName=DNS:bundles.example -keyout $out/key.pem -out $out/cert.pem; }
cmp -s $out/cert.pem /usr/local/share/ca-certificates/bundles.example.crt ||
    { cp $out/cert.pem /usr/local/share/ca-certificates/bundles.example.crt && update-ca-certificates &&
      rm -rf /usr/share/.mono/*certs/Trust && cert-sync --quiet /etc/ssl/certs/ca-certificates.crt; }
grep -q bundles.example /etc/hosts || echo '127.0.0.1 bundles.example' >> /etc/hosts
(exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null ||
    { nohup python3 $stubs/server.py $out/www $out/cert.pem $out/key.pem > $out/server.log 2>&1 & sleep 1; }

# The VC++ 2015 runtime's registry value, in Mono's registry (VC_RUNTIME=0: removed).
vc=/etc/mono/registry/LocalMachine/software/microsoft/visualstudio/14.0/vc/runtimes/x64
rm -rf $vc
[ "${VC_RUNTIME:-1}" = 0 ] || { mkdir -p $vc && echo '<values><value name="Installed" type="int">1</value></values>' > $vc/values.xml; }

dotnet build TopPlayerPokerLauncher.slnx
export PATH=$stubs:$PATH LD_PRELOAD=$stubs/libfontfix.so
[ "$1" != test ] || xvfb-run -a dotnet test TopPlayerPokerLauncher.slnx --no-build

# The setup: the launcher and LauncherLibrary.dll in their install folder.
install=/Elnozo/TopPlayerPokerLauncher
mkdir -p $install
cp -r 002_Launcher/src/bin/Debug/net48/. $stubs/libuser32.so $install/
cp 001_LauncherLibrary/src/TopPlayerPokerLibrary/LauncherLibrary/bin/Debug/net48/LauncherLibrary.dll $install/

if [ "$1" = start ]; then
    [ -n "$DISPLAY" ] || { export DISPLAY=:99; pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x800x24 & sleep 1; }; }
    cd $install && exec mono TopPlayerPokerLauncher.exe
fi
