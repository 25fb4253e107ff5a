# DIO Diagnostics: build with Debian's Mono (mcs, resgen) and gcc.
MCS = mcs -sdk:4.8 -nologo -nowarn:612,618
BIN = bin
REFS = -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:System.Configuration.dll \
	-r:System.Data.dll -r:System.Runtime.Serialization.Formatters.Soap.dll
NUNIT = /usr/lib/cli/nunit.framework-2.6.3/nunit.framework.dll

SOURCES = $(shell find src -name '*.cs')
# Each .resx and the class whose resources it holds.
RESX = $(shell find src -name '*.resx')
RESOURCES = $(patsubst src/%.resx,$(BIN)/res/%.resources,$(RESX))
resname = Agilent.TorvaRex.Application.$(if $(filter AgInstSelect,$(1)),SelectInstrument,$(1)).resources
PROGRAM = $(BIN)/DIODiagnostics.exe
TARGET = -target:winexe

all: $(PROGRAM) $(BIN)/instruments.txt $(BIN)/libwin32stub.so $(BIN)/DIODiagnostics.exe.config

$(BIN)/Stubs.dll: $(wildcard stubs/*.cs)
	@mkdir -p $(BIN)
	$(MCS) -target:library -r:System.Windows.Forms.dll -out:$@ $^

$(BIN)/libwin32stub.so: stubs/win32.c
	@mkdir -p $(BIN)
	gcc -shared -fPIC -O2 -o $@ $< -ldl -lpthread

$(BIN)/res/%.resources: src/%.resx
	@mkdir -p $(dir $@)
	resgen -usesourcepath -compile $<,$@ >/dev/null

$(PROGRAM): $(SOURCES) $(RESOURCES) $(BIN)/Stubs.dll
	$(MCS) $(TARGET) -out:$@ $(REFS) -r:$(BIN)/Stubs.dll $(SOURCES) \
		$(foreach r,$(RESOURCES),-resource:$(r),$(call resname,$(basename $(notdir $(r)))))

$(BIN)/instruments.txt: stubs/instruments.txt
	cp $< $@

$(BIN)/DIODiagnostics.exe.config: stubs/DIODiagnostics.exe.config
	cp $< $@

TESTS = $(wildcard tests/*.cs)
$(BIN)/Tests.dll: $(TESTS) all
	$(MCS) -target:library -out:$@ $(REFS) -r:$(BIN)/Stubs.dll -r:$(PROGRAM) -r:$(NUNIT) $(TESTS)

$(BIN)/Tests.dll.config: tests/Tests.dll.config
	cp $< $@

test: $(BIN)/Tests.dll $(BIN)/Tests.dll.config
	cd $(BIN) && xvfb-run -a nunit-console -nologo -noshadow Tests.dll; status=$$?; \
	grep -o 'total="[0-9]*" errors="[0-9]*" failures="[0-9]*"' TestResult.xml | \
	awk -F'"' '{ print $$2 - $$4 - $$6 " passed, " $$4 + $$6 " failed" }'; exit $$status

run: all
	cd $(BIN) && mono DIODiagnostics.exe

clean:
	rm -rf $(BIN)

.PHONY: all test run clean
