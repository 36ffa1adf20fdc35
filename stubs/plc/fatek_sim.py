#!/usr/bin/env python3
"""Stand-in for the machine: a simulated Fatek FBs PLC with its X/Y gantry and Z striking head.

It serves the Fatek frames that src/ZaldaDex/PLC.cs sends (status, details, register and relay
reads and writes) on a pseudo-terminal whose path is linked at --port (app.ini's PortAddress),
keeps the registers and relays, executes the loaded data blocks (R0..R4, the two D buffers,
block size 750, or 650 in the DBS2 mode chosen by --dbs2 / relay M81), strikes a point after
each move, holds while M31 (pause) is set, moves the head while one of M70..M77 is set, makes
one Z move and clears M78, and keeps R10..R14 (copies of R0..R4 while a job is loaded) and
M1301 through a simulated power loss. A move starts with R4 counted and M1301 reset; the head
reaches the point and strikes it, setting M1301, half a point's time later (a power loss in
between leaves it where it was).

Files beside the port path, for checks:
  PORT.points  one line "x y" (head position in microsteps) for every point struck, and a line
               "# start x y" where each job starts;
  PORT.state   the head position and strike count, rewritten a few times a second;
  PORT.cmd     commands, one a line, each ended by a newline; the stand-in reads and removes it:
               poweroff [seconds]  - power loss: no replies, R0..R4 and the volatile relays lost;
               badsum / short      - the next reply has a wrong checksum / lacks its last byte;
               set M<n> 0|1        - sets a relay (e.g. set M81 1 for the DBS2 mode);
               pos X Y             - puts the head at X, Y microsteps;
               rate N              - strikes N points a second.
"""
import argparse, os, select, signal, sys, time, tty

XMAX = YMAX = 20000


class Plc:
    def __init__(self, args):
        self.args = args
        self.R = {}
        self.D = {}
        self.M = {81: args.dbs2}
        for reg, value in ((20, 800), (22, 800), (60, 3), (70, 3), (74, 2), (76, 5), (78, 0),
                           (3100, 8), (3109, 8), (3303, 640)):
            self.set32(reg, value)
        self.x, self.y, self.z = XMAX // 2, YMAX // 2, 0
        self.strikes = 0
        self.pending = None
        self.powered_at = 0.0
        self.corrupt = None
        self.next_step = 0.0
        self.z_done = 0.0

    # registers
    def r(self, n):
        return self.R.get(n, 0)

    def set32(self, n, value):
        value &= 0xFFFFFFFF
        self.R[n], self.R[n + 1] = value & 0xFFFF, value >> 16

    def get32(self, n):
        return self.r(n) | (self.r(n + 1) << 16)

    def m(self, n):
        return self.M.get(n, False)

    @property
    def dbsa(self):
        return 650 if self.m(81) else 750

    # protocol
    def handle(self, frame):
        """frame: bytes from STX to ETX; returns the reply or None."""
        if len(frame) < 8 or frame[1:3] != b"01":
            return None
        body, cs = frame[:-3], frame[-3:-1]
        if cs != b"%02X" % (sum(body) & 0xFF):
            return None
        cmd, data = int(frame[3:5], 16), frame[5:-3].decode("ascii")
        out = ""
        if cmd == 0x40:
            out = "010000"
        elif cmd == 0x53:
            out = "0101034A" + "".join("%04X" % v for v in (2000, 20, 16, 0, 0, 2002, 1000, 1000, 4168, 5000, 256, 256))
            out = out.ljust(128, "0")
        elif cmd == 0x46:
            count = int(data[0:2], 16)
            if data[2:4] == "DR":
                start = int(data[4:9])
                out = "".join("%08X" % self.get32(start + 2 * i) for i in range(count))
            else:
                area = self.R if data[2] == "R" else self.D
                start = int(data[3:8])
                out = "".join("%04X" % area.get(start + i, 0) for i in range(count))
        elif cmd == 0x47:
            count = int(data[0:2], 16)
            if data[2:4] == "DR":
                start, values = int(data[4:9]), data[9:]
                for i in range(count):
                    self.set32(start + 2 * i, int(values[8 * i:8 * i + 8], 16))
            else:
                area = self.R if data[2] == "R" else self.D
                start, values = int(data[3:8]), data[8:]
                for i in range(count):
                    area[start + i] = int(values[4 * i:4 * i + 4], 16)
        elif cmd == 0x42:
            self.M[int(data[2:6])] = data[0] == "3"
        elif cmd == 0x44:
            count, start = int(data[0:2], 16), int(data[3:7])
            out = "".join("1" if self.m(start + i) else "0" for i in range(count))
        else:
            return None
        reply = b"\x02" + frame[1:5] + b"0" + out.encode("ascii")
        reply += b"%02X\x03" % (sum(reply) & 0xFF)
        if self.corrupt == "badsum":
            reply = reply[:-3] + (b"00" if reply[-3:-1] != b"00" else b"11") + b"\x03"
        elif self.corrupt == "short":
            reply = reply[:-1]
        self.corrupt = None
        return reply

    # machine
    def step(self, now, dt):
        self.manual(dt)
        if self.m(78) and self.z_done == 0.0:
            self.z += self.get32(3100)
            self.z -= self.get32(3109)
            self.z_done = now + 0.3
        if self.z_done and now >= self.z_done:
            self.M[78] = False
            self.z_done = 0.0
        if now - self.next_step > 0.1:
            self.next_step = now
        while now >= self.next_step:
            self.next_step += 0.5 / self.args.rate
            self.job()
        r5 = (self.m(80) << 0) | (self.m(31) << 4) | ((self.x <= 0) << 5) | ((self.x >= XMAX) << 6) \
            | ((self.y >= YMAX) << 7) | ((self.y <= 0) << 8) | (self.m(31) << 9) | ((not self.m(80)) << 10) | (self.m(81) << 11)
        self.R[5] = r5
        if self.r(2) > 0:
            for i in range(5):
                self.R[10 + i] = self.r(i)

    def manual(self, dt):
        dirs = {70: (0, 1), 71: (1, 1), 72: (1, 0), 73: (1, -1), 74: (0, -1), 75: (-1, -1), 76: (-1, 0), 77: (-1, 1)}
        for flag, (dx, dy) in dirs.items():
            if self.m(flag):
                if not self.m(79):
                    self.x = min(XMAX, max(0, self.x + dx * self.get32(20) * dt))
                if self.m(80):
                    self.y = min(YMAX, max(0, self.y + dy * self.get32(22) * dt))

    def job(self):
        r2, r3 = self.r(2), self.r(3)
        if r2 == 0 or self.m(31):
            return
        if self.pending:
            self.x += self.pending[0]
            self.y += self.pending[1]
            self.pending = None
            self.strikes += 1
            self.M[1301] = True
            self.set32(78, self.get32(78) + 1)
            self.points.write("%d %d\n" % (self.x, self.y))
            self.points.flush()
            return
        if r3 == 0:
            if self.r(0) == 0:
                return
            self.R[3], self.R[4], r3 = 1, 0, 1
            self.set32(78, 0)
            self.points.write("# start %d %d\n" % (self.x, self.y))
        if r3 > r2:
            return
        odd = r3 % 2 == 1
        count = self.r(0) if odd else self.r(1)
        if count == 0:
            return
        if self.r(4) >= count:
            if r3 < r2:
                self.R[0 if odd else 1] = 0
                self.R[3], self.R[4] = r3 + 1, 0
            return
        i = self.r(4)
        base = 0 if odd else (1950 if self.m(81) else 1500)
        s16 = lambda v: v - 0x10000 if v & 0x8000 else v
        dx = s16(self.D.get(base + i, 0))
        dy = s16(self.D.get(base + self.dbsa + i, 0))
        if self.m(81):
            dy += s16(self.D.get(i + (1300 if odd else 3250), 0))
        self.R[4] = i + 1
        self.M[1301] = False
        self.pending = (dx, dy)

    def power_loss(self, seconds):
        self.powered_at = time.time() + seconds
        self.pending = None
        for n in range(5):
            self.R[n] = 0
        for n in [31, 78, 79, 80] + list(range(70, 78)):
            self.M[n] = False

    def command(self, line):
        words = line.split()
        if not words:
            return
        if words[0] == "poweroff":
            self.power_loss(float(words[1]) if len(words) > 1 else 5.0)
        elif words[0] in ("badsum", "short"):
            self.corrupt = words[0]
        elif words[0] == "set":
            self.M[int(words[1][1:])] = words[2] == "1"
        elif words[0] == "rate":
            self.args.rate = float(words[1])
        elif words[0] == "pos":
            self.x, self.y = int(words[1]), int(words[2])


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", default="/tmp/quasarix-plc")
    parser.add_argument("--dbs2", action="store_true", help="start with M81 set (blocks of 650)")
    parser.add_argument("--rate", type=float, default=20.0, help="points struck per second")
    args = parser.parse_args()
    plc = Plc(args)
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)
    open(args.port + ".points", "w").close()
    plc.points = open(args.port + ".points", "a")

    def stop(*_):
        if os.path.islink(args.port):
            os.remove(args.port)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print("fatek_sim: %s -> %s" % (args.port, os.ttyname(slave)), flush=True)

    buffer, last, last_state = b"", time.time(), 0.0
    while True:
        ready, _, _ = select.select([master], [], [], 0.01)
        now = time.time()
        if os.path.exists(args.port + ".cmd"):
            with open(args.port + ".cmd") as f:
                text = f.read()
            # A file still being written reads empty or without its line end: read it again later.
            if text.endswith("\n"):
                os.remove(args.port + ".cmd")
                for line in text.splitlines():
                    plc.command(line)
        powered = now >= plc.powered_at
        if ready:
            buffer += os.read(master, 4096)
            while b"\x03" in buffer:
                frame, buffer = buffer[:buffer.index(b"\x03") + 1], buffer[buffer.index(b"\x03") + 1:]
                if b"\x02" in frame and powered:
                    reply = plc.handle(frame[frame.index(b"\x02"):])
                    if reply:
                        os.write(master, reply)
        if powered:
            plc.step(now, now - last)
        last = now
        if now - last_state > 0.2:
            last_state = now
            with open(args.port + ".state", "w") as f:
                f.write("x=%d\ny=%d\nz=%d\nstrikes=%d\n" % (plc.x, plc.y, plc.z, plc.strikes))


if __name__ == "__main__":
    main()
