# make build: the program, the board stand-in, the tests and the ioctl library in stubs/.
# make test: builds, then runs every test under Xvfb.
# make start: a pseudo-terminal pair, the board stand-in on one end and the program on the other.
PORT ?= /dev/ttyUSB0
BOARD_END ?= /tmp/wavegen-board
PTY_LIBRARY = $(CURDIR)/stubs/libptyioctl.so
PROGRAM = src/WaveGenerator/bin/Debug/net48/WaveGenerator.exe
BOARD = stubs/Board/bin/Debug/net48/Board.exe

.PHONY: build test start

build: $(PTY_LIBRARY)
	dotnet build stubs/Board
	dotnet build tests/WaveGenerator.Tests

$(PTY_LIBRARY): stubs/ptyioctl.c
	gcc -shared -fPIC -Wall -o $@ $< -ldl

test: build
	LD_PRELOAD=$(PTY_LIBRARY) xvfb-run -a dotnet test tests/WaveGenerator.Tests --no-build

start: build
	socat pty,raw,echo=0,link=$(PORT) pty,raw,echo=0,link=$(BOARD_END) & socat=$$!; \
	while [ ! -e $(BOARD_END) ]; do sleep 0.1; done; \
	mono $(BOARD) $(BOARD_END) & board=$$!; \
	if [ -n "$$DISPLAY" ]; then display=; else display="xvfb-run -a"; fi; \
	LD_PRELOAD=$(PTY_LIBRARY) $$display mono $(PROGRAM); \
	kill $$board $$socat
