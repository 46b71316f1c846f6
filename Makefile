all: bin/Program.exe bin/libkernel32.so

bin/Program.exe: src/*.cs
	mkdir -p bin
	mcs -unsafe -out:$@ src/*.cs

bin/libkernel32.so: stubs/kernel32.c
	mkdir -p bin
	gcc -shared -fPIC -o $@ $<

test: all
	xvfb-run -a bash tests/test.sh

run: all
	mono bin/Program.exe

.PHONY: all test run
