#!/bin/sh
# Starts a program from the shared output folder bin/ with the stand-ins in place: the
# update-server stand-in (unless it runs already), the stand-ins' scripts first on PATH,
# MONO_IOMAP for the programs' backslash paths, and xvfb-run when there is no display.
# ClickAssist starts "bin\valtaTor.exe", which Mono takes to live in the folder above bin/,
# so MONO_PATH and LD_LIBRARY_PATH point at bin/ for its assemblies and native stand-ins.
# Without a sound card ALSA's default output is the null device of asound.conf.
# The HKCU Run key that Windows always has is created in Mono's registry.
# Mono's named mutexes reach only their own process, so a lock file stands in for the one
# that ClickAssist (and valtaTor without /check1 or /check2) takes: a second start exits at once.
# Usage: stubs/start.sh ClickAssist.exe
#        stubs/start.sh valtaTor.exe /app:ClickAssist.exe /v1.0.0.0 [/check1|/check2|/check3]
here=$(cd "$(dirname "$0")" && pwd)
bin=$(cd "$here/../bin" && pwd)
python3 "$here/update_server.py" >>"${TMPDIR:-/tmp}/update_server.log" 2>&1 &
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
cd "$bin" || exit 1
export MONO_IOMAP=all MONO_PATH="$bin" LD_LIBRARY_PATH="$bin" PATH="$here/path:$PATH"
[ -d /dev/snd ] || export ALSA_CONFIG_PATH="$here/asound.conf"
sleep 1
case "$*" in
  ClickAssist.exe*) lock="flock -n -o -E 0 ${TMPDIR:-/tmp}/ClickAssist.lock" ;;
  *"/check1"*|*"/check2"*) lock= ;;
  *) lock="flock -n -o -E 0 ${TMPDIR:-/tmp}/valtaTor$(sed -n 's/^lcnProdID=//p' LicenseLib.dat).lock" ;;
esac
if [ -n "$DISPLAY" ]; then exec $lock mono "$@"; else exec $lock xvfb-run -a mono "$@"; fi
