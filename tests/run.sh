#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/VeldeTro.Tests -v q -nologo -clp:ErrorsOnly
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
export MONO_IOMAP=all
# Settings, licence and log files of the runs go to a scratch home, never the user's.
export HOME=$(mktemp -d)
trap 'rm -rf "$HOME"' EXIT
# The pty shim (it acts only where the real ioctl says ENOTTY) lets in-process tests open a pty as a serial port.
shim=$PWD/tests/VeldeTro.Tests/bin/Debug/net48/ptyshim.so
# As on a desktop, a window manager (openbox) activates the shown forms, and the Windows fonts
# the forms name (fonts-wine's Tahoma, Webdings, Wingdings, Marlett) are found through fonts.conf.
export FONTCONFIG_FILE=$PWD/fonts.conf
xvfb-run -a -s "-screen 0 1600x1200x24" bash -c 'openbox >/dev/null 2>&1 & exec "$@"' wm \
  env LD_PRELOAD="$shim" mono "$runner" tests/VeldeTro.Tests/bin/Debug/net48/VeldeTro.Tests.dll -parallel none -noshadow "$@"
