#!/bin/bash
# Builds MP3Fader and runs it under Mono from its output folder.
set -e
root="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$root/MP3Fader/MP3Fader.csproj"
cd "$root/MP3Fader/bin/Debug/net48"
# Monos Dateidialog fällt auf den Desktop-Ordner zurück; ohne ~/Desktop nimmt er das Home-Verzeichnis
[ -d "$HOME/Desktop" ] || export XDG_DESKTOP_DIR="${XDG_DESKTOP_DIR:-$HOME}"
MONO_IOMAP=all PATH="$root/stubs/bin:$PATH" exec mono MP3Fader.exe
