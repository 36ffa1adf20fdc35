#!/bin/sh
# Starts the program from its build folder (app.ini beside it) with the stand-ins: builds the
# pty shim that lets Mono's SerialPort open the simulated PLC's port (stubs/plc/ptyshim.c) and
# puts stubs/bin (calculator, help viewer, external editor stand-ins) first on PATH. Start the
# simulated PLC (stubs/plc/fatek_sim.py) before it, or leave it off to see the machine disconnected.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
gcc -shared -fPIC -o "$root/stubs/plc/ptyshim.so" "$root/stubs/plc/ptyshim.c" -ldl
cd "$root/src/bin/Debug/net48"
PATH="$root/stubs/bin:$PATH" LD_PRELOAD="$root/stubs/plc/ptyshim.so" MONO_IOMAP=all exec mono QuasaRix.exe
