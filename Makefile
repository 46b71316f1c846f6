all: bin/Program.exe

bin/Program.exe: src/*.cs
	mkdir -p bin
	mcs -unsafe -out:$@ src/*.cs

test: all
	xvfb-run -a bash tests/test.sh

run: all
	mono bin/Program.exe

.PHONY: all test run
