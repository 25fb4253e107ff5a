# DIO Diagnostics: build with Debian's Mono (mcs, resgen) and gcc.
MCS = mcs -sdk:4.8 -nologo -nowarn:612,618
BIN = bin
REFS = -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:System.Configuration.dll \
	-r:System.Data.dll -r:System.Runtime.Serialization.Formatters.Soap.dll
NUNIT = /usr/lib/cli/nunit.framework-2.6.3/nunit.framework.dll

# The src/ files in the build so far: the instrument core, the controls and the tabs.
SOURCES = src/W2121A_Demo/Application/IInstrument.cs src/W2121A_Demo/Application/WatchdogState.cs \
	src/W2121A_Demo/Win32/Win32.cs src/U2121Diagnostics/EdgeDetectionState.cs \
	src/ZennoLor/DIOApplication.cs src/TorvaRex_DIO_Profile_Example/bin/torvarex.cs \
	src/TorvaRexControls/Application/Instrument.cs src/TorvaRexControls/Application/InstrumentManager.cs \
	$(wildcard src/TorvaRexControls/UiControls/*.cs) src/Utils/Utility.cs src/Utils/Inputs.cs \
	src/Agilent.TorvaRex/ZennoLor/Outputs.cs src/EdgeDetection.cs src/WatchDog/Watchdog.cs \
	src/U2001A/Powerup/Powerup.cs src/Modules/Diag_VisaSpecific/Miscellaneous.cs \
	src/U2121Diagnostics/EdgeDetectionEventLog.cs
# Each .resx and the class whose resources it holds.
RESX = src/StringTable.resx $(patsubst %.cs,%.resx,$(filter src/Utils/Inputs.cs src/Agilent% src/Edge% src/WatchDog% src/U2001A% src/Modules% src/U2121Diagnostics/EdgeDetectionEventLog.cs,$(SOURCES)))
RESOURCES = $(patsubst src/%.resx,$(BIN)/res/%.resources,$(RESX))
resname = Agilent.TorvaRex.Application.$(if $(filter AgInstSelect,$(1)),SelectInstrument,$(1)).resources
PROGRAM = $(BIN)/DIODiagnostics.dll
TARGET = -target:library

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

$(BIN)/Tests.dll: $(wildcard tests/*.cs) all
	$(MCS) -target:library -out:$@ $(REFS) -r:$(BIN)/Stubs.dll -r:$(PROGRAM) -r:$(NUNIT) $(wildcard tests/*.cs)

test: $(BIN)/Tests.dll
	cd $(BIN) && xvfb-run -a nunit-console -nologo -noshadow Tests.dll; status=$$?; \
	grep -o 'total="[0-9]*" errors="[0-9]*" failures="[0-9]*"' TestResult.xml | \
	awk -F'"' '{ print $$2 - $$4 - $$6 " passed, " $$4 + $$6 " failed" }'; exit $$status

run: all
	cd $(BIN) && mono DIODiagnostics.exe

clean:
	rm -rf $(BIN)

.PHONY: all test run clean
