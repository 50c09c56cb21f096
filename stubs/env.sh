# Sourced by start.sh and test.sh: what stands in here for Windows (see README), made ready.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export MONO_IOMAP=all MONO_REGISTRY_PATH="$ROOT/stubs/registry" PATH="$ROOT/stubs/notepad:$PATH"
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
lpstat -p Fax >/dev/null 2>&1 || lpadmin -p Fax -E -v ipp://localhost:631/printers/none
dotnet build "$ROOT/stubs/SqlServer" -nologo -v q
# Runs a command on this display, or on a new Xvfb display with a window manager and a system tray.
desktop() {
    if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a -s "-screen 0 1024x768x24" sh -c 'openbox & trayer --edge bottom --align right --widthtype pixel --width 100 --height 24 & exec "$@"' desktop "$@"; fi
}
